/*
 * Maps a SysPara settings row, keyed by a database-generated AutoID.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityDB
{
    public class SysPara
    {
        [Key]
        public int AutoID { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
    }
}
