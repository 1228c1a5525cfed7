/*
 * Caller-side copy of a BodyItem row, field for field.
 */
namespace Entity
{
    public class BodyItemEntity
    {
        public int AutoID { get; set; }
        public int BodyID { get; set; }
        public int BoHuyetID { get; set; }
        public string Description { get; set; }
    }
}
