/*
 * Caller-side copy of a SubBodyItem row; SubBodyID holds its SubBody's PositionID.
 */
namespace Entity
{
    public class SubBodyItemEntity
    {
        public int AutoID { get; set; }
        public int SubBodyID { get; set; }
        public int BoHuyetID { get; set; }
        public string Description { get; set; }
    }
}
