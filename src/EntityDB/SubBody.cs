/*
 * Maps a SubBody row; DatabaseGeneratedOption.None makes EF insert the PositionID the caller sets.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntityDB
{
    public class SubBody
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int PositionID { get; set; }
        public string Description { get; set; }
    }
}
