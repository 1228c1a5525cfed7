/*
 * Caller-side Body row holding PositionID as text, though the table key is an int, with its
 * BodyItem rows in Item.
 */
using System.Collections.Generic;

namespace Entity
{
    public class BodyEntity
    {
        public string PositionID { get; set; }
        public string Gender { get; set; }
        public string Type { get; set; }
        public int? X { get; set; }
        public int? Y { get; set; }
        public string Description { get; set; }
        public List<BodyItemEntity> Item { get; set; }
    }
}
