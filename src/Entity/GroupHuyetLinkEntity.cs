/*
 * GroupHuyetLink row as callers see it, plus Index, which that table has no column for.
 */
namespace Entity
{
    public class GroupHuyetLinkEntity
    {
        public int LinkID { get; set; }
        public int GroupID { get; set; }
        public string Link { get; set; }
        public string Frame { get; set; }
        public string Description { get; set; }
        public int Index { get; set; }
    }
}
