/*
 * Caller-side copy of a Huyet row, field for field; AutoID carries the point's key as given, since
 * that table's key is not generated by the database.
 */
namespace Entity
{
    public class PointEntity
    {
        public int AutoID { get; set; }
        public string Number { get; set; }
        public string Position { get; set; }
        public string Region { get; set; }
        public int? X { get; set; }
        public int? Y { get; set; }
        public int? XReal { get; set; }
        public int? YReal { get; set; }
        public bool? IsMirron { get; set; }
        public string Description { get; set; }
        public string ChuTri { get; set; }
        public string CongDung { get; set; }
    }
}
