/*
 * Maps a GroupHuyetLink row, keyed by LinkID, which EF expects the database to generate.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityDB
{
    public class GroupHuyetLink
    {
        [Key]
        public int LinkID { get; set; }
        public int GroupID { get; set; }
        public string Link { get; set; }
        public string Frame { get; set; }
        public string Description { get; set; }
    }
}
