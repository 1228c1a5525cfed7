/*
 * Maps a Bodies row; PositionID, an int key with no option set, is database-generated by EF
 * convention.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityDB
{
    public class Body
    {
        [Key]
        public int PositionID { get; set; }
        public string Gender { get; set; }
        public string Type { get; set; }
        public int? X { get; set; }
        public int? Y { get; set; }
        public string Description { get; set; }
    }
}
