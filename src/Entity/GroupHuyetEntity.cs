/*
 * GroupHuyet row as callers see it, with its HuyetBoHuyet and GroupHuyetLink rows carried in
 * Huyets and Links.
 */
using System.Collections.Generic;

namespace Entity
{
    public class GroupHuyetEntity
    {
        public int AutoID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<HuyetBoHuyetEntity> Huyets { get; set; }
        public List<GroupHuyetLinkEntity> Links { get; set; }
    }
}
