/*
 * Maps a HuyetBoHuyet row; PointIndex and CountAction accept NULL, and EF treats the int AutoID
 * key as database-generated.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityDB
{
    public class HuyetBoHuyet
    {
        [Key]
        public int AutoID { get; set; }
        public int BoHuyetID { get; set; }
        public int PointID { get; set; }
        public int? PointIndex { get; set; }
        public string Number { get; set; }
        public string Action { get; set; }
        public int? CountAction { get; set; }
    }
}
