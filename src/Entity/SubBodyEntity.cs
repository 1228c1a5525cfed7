/*
 * SubBody row plus its items, whose SubBodyID equals this PositionID.
 */
using System.Collections.Generic;

namespace Entity
{
    public class SubBodyEntity
    {
        public int PositionID { get; set; }
        public string Description { get; set; }
        public List<SubBodyItemEntity> Items { get; set; }
    }
}
