/*
 * Maps a GroupHuyet row; EF treats its int AutoID key as database-generated.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityDB
{
    public class GroupHuyet
    {
        [Key]
        public int AutoID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
