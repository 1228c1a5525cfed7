/*
 * Static data-access layer that reads and writes body regions, sub-body regions, acupoint rows
 * (Huyets), point groups with their point links, video links and named system parameters through
 * the Entity Framework context EntityDB.DCDBEntities. Every public method opens its own
 * short-lived context, maps between database rows and the Entity classes, and shares no state with
 * the others apart from the database. Each method catches every exception, passes it to
 * Common.ErrorHandle.WriteError and returns what it had built so far, so callers get an empty or
 * partial list or false instead of an exception. Child rows are kept in step by replace-all:
 * updates delete a parent's children and then insert the caller's list. Mirrored points are paired
 * by sharing the same Number.
 */
namespace Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Entity;

    /// <summary>
    /// Holds only static methods and caches nothing between calls, so each call reads the current
    /// database contents.
    /// </summary>
    public class AdminProvider
    {
        /// <summary>
        /// Lấy toàn bộ items của sub body.
        /// </summary>
        /// <returns></returns>
        public static List<SubBodyEntity> GetAllSubBodyItem()
        {
            // Stays empty if the SubBodies table is empty or the first query fails; if a failure
            // happens partway, the sub-bodies already mapped are still returned.
            List<SubBodyEntity> results = new List<SubBodyEntity>();

            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    var items = entities.SubBodies;
                    if (items.Any())
                    {
                        // Each sub-body runs its own query for its items, matched on
                        // SubBodyItem.SubBodyID equal to the sub-body's PositionID; a sub-body
                        // with no items still appears, with an empty, non-null Items list.
                        foreach (var info in items)
                        {
                            SubBodyEntity obj = new SubBodyEntity();
                            obj.Description = info.Description;
                            obj.PositionID = info.PositionID;
                            obj.Items = new List<SubBodyItemEntity>();
                            var subItems = entities.SubBodyItems.Where(d => d.SubBodyID == obj.PositionID);
                            if (subItems.Any())
                            {
                                foreach (EntityDB.SubBodyItem subItem in subItems)
                                {
                                    SubBodyItemEntity it = new SubBodyItemEntity();
                                    it.AutoID = subItem.AutoID;
                                    it.BoHuyetID = subItem.BoHuyetID;
                                    it.Description = subItem.Description;
                                    it.SubBodyID = subItem.SubBodyID;
                                    obj.Items.Add(it);
                                }
                            }

                            results.Add(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Cập nhật subbody item.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool UpdateSubBodyItem(SubBodyEntity obj)
        {
            // Returns false when obj is null, when no SubBody has the given PositionID, or when
            // the last save step that runs writes no rows; each later step overwrites the result
            // of the step before it.
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    if (obj != null)
                    {
                        EntityDB.SubBody subObj = entities.SubBodies.FirstOrDefault(d => d.PositionID == obj.PositionID);
                        if (subObj != null)
                        {
                            subObj.Description = obj.Description;
                            // Entry() lets Entity Framework compare the new Description with the
                            // loaded value; identical text leaves the row Unchanged, where
                            // SaveChanges would write 0 rows, so success is set directly rather
                            // than reporting false.
                            if (entities.Entry(subObj).State == System.Data.Entity.EntityState.Unchanged)
                            {
                                results = true;
                            }
                            else
                            {
                                results = entities.SaveChanges() > 0;
                            }

                            if (results)
                            {
                                // Replace-all for the child rows: every stored item of this
                                // sub-body is deleted and that delete is committed before any
                                // insert, then each entry of obj.Items is added as a new row.
                                // Incoming AutoID and SubBodyID values are not used.
                                var subItems = entities.SubBodyItems.Where(d => d.SubBodyID == obj.PositionID);
                                if (subItems.Any())
                                {
                                    foreach (EntityDB.SubBodyItem item in subItems)
                                    {
                                        entities.SubBodyItems.Remove(item);
                                    }

                                    results = entities.SaveChanges() > 0;
                                }

                                // Taken from the loaded row; it equals obj.PositionID because the
                                // lookup matched on that value.
                                int positionSubBodyID = subObj.PositionID;
                                if (obj.Items != null)
                                {
                                    foreach (SubBodyItemEntity item in obj.Items)
                                    {
                                        EntityDB.SubBodyItem it = new EntityDB.SubBodyItem();
                                        it.SubBodyID = positionSubBodyID;
                                        it.BoHuyetID = item.BoHuyetID;
                                        it.Description = item.Description;
                                        entities.SubBodyItems.Add(it);
                                    }

                                    // If obj.Items is an empty list, this SaveChanges writes 0
                                    // rows and the method returns false even though the old items
                                    // were removed. Example: a sub-body with 3 items updated with
                                    // an empty Items list ends with 0 items and returns false. A
                                    // null Items keeps the result of the earlier steps.
                                    results = entities.SaveChanges() > 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Lấy danh sách all body.
        /// </summary>
        /// <returns></returns>
        public static List<BodyEntity> GetAllBodyItem()
        {
            // Same shape as GetAllSubBodyItem: empty on an empty table or an early failure,
            // partial if a failure happens partway.
            List<BodyEntity> results = new List<BodyEntity>();

            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    var items = entities.Bodies;
                    if (items.Any())
                    {
                        foreach (EntityDB.Body item in items)
                        {
                            BodyEntity obj = new BodyEntity();
                            obj.Description = item.Description;
                            obj.Gender = item.Gender;
                            // PositionID is an int in the database but a string in BodyEntity;
                            // UpdateBodyItem converts it back with int.Parse, so the value must
                            // stay numeric.
                            obj.PositionID = item.PositionID.ToString();
                            obj.Type = item.Type;
                            obj.X = item.X;
                            obj.Y = item.Y;
                            obj.Item = new List<BodyItemEntity>();
                            // Items are matched on BodyItem.BodyID equal to the body's int
                            // PositionID, with one query per body; Item is never null and is empty
                            // when the body has none.
                            var details = entities.BodyItems.Where(d => d.BodyID == item.PositionID);
                            if (details.Any())
                            {
                                foreach (EntityDB.BodyItem bodyItem in details)
                                {
                                    BodyItemEntity it = new BodyItemEntity();
                                    it.AutoID = bodyItem.AutoID;
                                    it.BodyID = bodyItem.BodyID;
                                    it.BoHuyetID = bodyItem.BoHuyetID;
                                    it.Description = bodyItem.Description;
                                    obj.Item.Add(it);
                                }
                            }

                            results.Add(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Thêm mới body item.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool AddBodyItem(BodyEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    if (obj != null)
                    {
                        // obj.PositionID is not used; the new Body gets its key on insert, and
                        // only Description, Gender, Type, X and Y are copied.
                        EntityDB.Body info = new EntityDB.Body();
                        info.Description = obj.Description;
                        info.Gender = obj.Gender;
                        info.Type = obj.Type;
                        info.X = obj.X;
                        info.Y = obj.Y;

                        entities.Bodies.Add(info);
                        results = entities.SaveChanges() > 0;
                        if (results)
                        {
                            // Read after the first SaveChanges, once the key assigned on insert
                            // has been set on info, so each new BodyItem can refer to it.
                            int positionBodyID = info.PositionID;
                            if (obj.Item != null)
                            {
                                foreach (BodyItemEntity item in obj.Item)
                                {
                                    EntityDB.BodyItem it = new EntityDB.BodyItem();
                                    it.BodyID = positionBodyID;
                                    it.BoHuyetID = item.BoHuyetID;
                                    it.Description = item.Description;
                                    entities.BodyItems.Add(it);
                                }

                                // With a non-empty Item list the result reflects the item insert.
                                // With an empty list this SaveChanges writes 0 rows and returns
                                // false, although the Body row is already committed. With a null
                                // list the result of the Body save stands.
                                results = entities.SaveChanges() > 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Cập nhật mới body item.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool UpdateBodyItem(BodyEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    if (obj != null)
                    {
                        // int.Parse throws FormatException for a non-numeric PositionID such as
                        // "abc"; the catch below logs it and the method returns false.
                        int positionID = int.Parse(obj.PositionID);
                        EntityDB.Body info = entities.Bodies.FirstOrDefault(d => d.PositionID == positionID);
                        if (info != null)
                        {
                            // Only Description is copied; the stored Gender, Type, X and Y keep
                            // their values.
                            info.Description = obj.Description;
                            // Same unchanged-text check as in UpdateSubBodyItem, so resending the
                            // same Description still counts as success.
                            if (entities.Entry(info).State == System.Data.Entity.EntityState.Unchanged)
                            {
                                results = true;
                            }
                            else
                            {
                                results = entities.SaveChanges() > 0;
                            }
                            if (results)
                            {
                                // Same delete-then-insert replacement as the sub-body update,
                                // keyed by BodyID. The final item set matches obj.Item in content,
                                // and every item gets a newly assigned AutoID.
                                var items = entities.BodyItems.Where(d => d.BodyID == positionID);
                                if (items.Any())
                                {
                                    foreach (EntityDB.BodyItem item in items)
                                    {
                                        entities.BodyItems.Remove(item);
                                    }

                                    results = entities.SaveChanges() > 0;
                                }

                                int positionBodyID = info.PositionID;
                                if (obj.Item != null)
                                {
                                    foreach (BodyItemEntity item in obj.Item)
                                    {
                                        EntityDB.BodyItem it = new EntityDB.BodyItem();
                                        it.BodyID = positionBodyID;
                                        it.BoHuyetID = item.BoHuyetID;
                                        it.Description = item.Description;
                                        entities.BodyItems.Add(it);
                                    }

                                    results = entities.SaveChanges() > 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Xóa toàn bộ item theo mã body.
        /// </summary>
        /// <param name="positionID"></param>
        /// <returns></returns>
        public static bool RemoveBodyItem(int positionID)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    EntityDB.Body info = entities.Bodies.FirstOrDefault(d => d.PositionID == positionID);
                    if (info != null)
                    {
                        // The Body row is deleted and saved before its BodyItems, and the items
                        // are removed only if that first save wrote a row. A body with no items
                        // returns the result of the first save.
                        entities.Bodies.Remove(info);
                        results = entities.SaveChanges() > 0;
                        if (results)
                        {
                            var items = entities.BodyItems.Where(d => d.BodyID == positionID);
                            if (items.Any())
                            {
                                foreach (EntityDB.BodyItem item in items)
                                {
                                    entities.BodyItems.Remove(item);
                                }

                                results = entities.SaveChanges() > 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Thêm điểm mới trong database. (Nếu update mirron, thêm vào thì thêm vào 2 điểm.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isUpdateMirron"></param>
        /// <returns></returns>
        public static List<PointEntity> AddNewDataPoint(PointEntity obj, bool isUpdateMirron = false)
        {
            // Holds 0, 1 or 2 points: empty when obj is null or the first insert writes nothing,
            // the new point alone, or the new point followed by its mirror when isUpdateMirron is
            // set and the second insert succeeds.
            List<PointEntity> results = new List<PointEntity>();
            try
            {
                if (obj != null)
                {
                    using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                    {
                        EntityDB.Huyet point = new EntityDB.Huyet();
                        // The new point's key is one more than the current largest AutoID, and a
                        // mirrored copy takes the next value after that, so two inserts here use
                        // AutoID max+1 and max+2. An empty Huyets table counts as a largest AutoID
                        // of 0.
                        int autoid = entities.Huyets.Max(d => (int?)d.AutoID) ?? 0;
                        point.AutoID = autoid + 1;
                        point.Position = obj.Position;
                        point.Region = obj.Region;
                        point.XReal = obj.XReal;
                        point.YReal = obj.YReal;
                        point.X = obj.X;
                        point.Y = obj.Y;
                        point.Description = obj.Description;
                        point.ChuTri = obj.ChuTri;
                        point.CongDung = obj.CongDung;
                        point.Number = obj.Number;
                        entities.Huyets.Add(point);
                        if (entities.SaveChanges() > 0)
                        {
                            // The returned copy is built from the saved row, so it carries the
                            // assigned AutoID that UpdateDataPoint and RemovePoint need later.
                            results.Add(new PointEntity() { AutoID = point.AutoID, Description = point.Description, ChuTri = point.ChuTri, CongDung = point.CongDung, Position = point.Position, Region = point.Region, XReal = point.XReal, YReal = point.YReal, X = point.X, Y = point.Y, Number = point.Number });
                            if (isUpdateMirron)
                            {
                                //save mirron
                                point = new EntityDB.Huyet();
                                // The mirror shares Number with the original. UpdateDataPoint and
                                // RemovePoint locate the partner as the row with the same Number
                                // and a different AutoID.
                                point.AutoID = autoid + 2;
                                // Position flips between "0" and "1"; any other value, including
                                // null, becomes "0".
                                point.Position = obj.Position == "0" ? "1" : "0";
                                // X, Y and YReal are copied unchanged; only XReal and Region are
                                // recomputed below.
                                point.YReal = obj.YReal;
                                point.X = obj.X;
                                point.Y = obj.Y;
                                point.Description = obj.Description;
                                point.ChuTri = obj.ChuTri;
                                point.CongDung = obj.CongDung;
                                point.Number = obj.Number;
                                // XReal is reflected by subtracting it from a per-region constant,
                                // and Region is mapped to its partner. "2" stays "2" with 899, "1"
                                // and "3" swap with 956, "0" and "4" swap with 261, and "5" stays
                                // "5" with 420. A null XReal stays null. For any other Region
                                // value, Region and XReal are left unset on the mirror.
                                if (obj.Region == "2")
                                {
                                    point.XReal = obj.XReal == null ? (int?)null : (899 - obj.XReal);
                                    point.Region = obj.Region;
                                }
                                else if (obj.Region == "1")
                                {
                                    // Example: XReal 100 in region "1" gives a mirror at XReal 856
                                    // in region "3". Mirroring that point again gives 956 - 856 =
                                    // 100 in region "1", so each mapping undoes itself.
                                    point.XReal = obj.XReal == null ? (int?)null : (956 - obj.XReal);
                                    point.Region = "3";
                                }
                                else if (obj.Region == "3")
                                {
                                    point.XReal = obj.XReal == null ? (int?)null : (956 - obj.XReal);
                                    point.Region = "1";
                                }
                                else if (obj.Region == "0")
                                {
                                    point.XReal = obj.XReal == null ? (int?)null : (261 - obj.XReal);
                                    point.Region = "4";
                                }
                                else if (obj.Region == "4")
                                {
                                    point.XReal = obj.XReal == null ? (int?)null : (261 - obj.XReal);
                                    point.Region = "0";
                                }
                                else if (obj.Region == "5")
                                {
                                    point.XReal = obj.XReal == null ? (int?)null : (420 - obj.XReal);
                                    point.Region = obj.Region;
                                }

                                // The second insert is a separate save; if it writes nothing, the
                                // first point stays stored and only one entry is returned.
                                entities.Huyets.Add(point);
                                if (entities.SaveChanges() > 0)
                                {
                                    results.Add(new PointEntity() { AutoID = point.AutoID, Description = point.Description, ChuTri = point.ChuTri, CongDung = point.CongDung, Position = point.Position, Region = point.Region, XReal = point.XReal, YReal = point.YReal, X = point.X, Y = point.Y, Number = point.Number });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Cập nhật điểm trong database.(Update Only Huyet Info).
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isUpdateMirron"></param>
        /// <returns></returns>
        public static bool UpdateDataPoint(PointEntity obj, bool isUpdateMirron = false)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // The row must match both AutoID and Number. If none matches, nothing changes,
                    // SaveChanges writes 0 rows and the method returns false.
                    EntityDB.Huyet huyetObj = entities.Huyets.FirstOrDefault(d => d.AutoID == obj.AutoID && d.Number == obj.Number);
                    if (huyetObj != null)
                    {
                        // Only Description, ChuTri and CongDung are updated; position and region
                        // fields keep their stored values.
                        huyetObj.Description = obj.Description;
                        huyetObj.ChuTri = obj.ChuTri;
                        huyetObj.CongDung = obj.CongDung;
                    }

                    // If the three fields already held the given values, SaveChanges writes 0
                    // rows, so the method returns false and the mirror step below is skipped.
                    results = entities.SaveChanges() > 0;
                    // & evaluates both operands, which gives the same outcome as && for bools
                    // here. The mirror is the first row with the same Number and a different
                    // AutoID. If there is none, or it already has the same text, SaveChanges
                    // writes 0 rows and the method returns false.
                    if (isUpdateMirron & results)
                    {
                        huyetObj = entities.Huyets.FirstOrDefault(d => d.AutoID != obj.AutoID && d.Number == obj.Number);
                        if (huyetObj != null)
                        {
                            huyetObj.Description = obj.Description;
                            huyetObj.ChuTri = obj.ChuTri;
                            huyetObj.CongDung = obj.CongDung;
                        }

                        results = entities.SaveChanges() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Xóa điểm trong database.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="isMirron"></param>
        /// <returns></returns>
        public static bool RemovePoint(PointEntity obj, bool isMirron = false)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // Same lookup as UpdateDataPoint; results stays false when no row matches, and
                    // that also skips the mirror.
                    EntityDB.Huyet huyetObj = entities.Huyets.FirstOrDefault(d => d.AutoID == obj.AutoID && d.Number == obj.Number);
                    if (huyetObj != null)
                    {
                        entities.Huyets.Remove(huyetObj);
                        results = entities.SaveChanges() > 0;
                    }

                    if (results & isMirron)
                    {
                        // After the main row is deleted, the partner is the first row with the
                        // same Number and a different AutoID. If there is none, the result of the
                        // first delete stands and the method returns true.
                        huyetObj = entities.Huyets.FirstOrDefault(d => d.AutoID != obj.AutoID && d.Number == obj.Number);
                        if (huyetObj != null)
                        {
                            entities.Huyets.Remove(huyetObj);
                            results = entities.SaveChanges() > 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Xóa thông tin group mô tả
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool RemoveGroupInfo(GroupHuyetEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // The GroupHuyet row is deleted first. Its HuyetBoHuyet links, matched on
                    // BoHuyetID equal to the group's AutoID, are removed only after that save
                    // writes a row. A group without links returns the result of the first save.
                    EntityDB.GroupHuyet huyetObj = entities.GroupHuyets.FirstOrDefault(d => d.AutoID == obj.AutoID);
                    if (huyetObj != null)
                    {
                        entities.GroupHuyets.Remove(huyetObj);
                        results = entities.SaveChanges() > 0;
                        if (results)
                        {
                            var colection = entities.HuyetBoHuyets.Where(d => d.BoHuyetID == obj.AutoID);
                            if (colection.Any())
                            {
                                foreach (EntityDB.HuyetBoHuyet item in colection)
                                {
                                    entities.HuyetBoHuyets.Remove(item);
                                }

                                results = entities.SaveChanges() > 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Thêm group tìm huyệt
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool AddGroupInfo(GroupHuyetEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // Only Name and Description are copied; obj.AutoID is not used, and the new
                    // group's key is not written back to obj.
                    EntityDB.GroupHuyet huyetObj = new EntityDB.GroupHuyet();
                    huyetObj.Description = obj.Description;
                    huyetObj.Name = obj.Name;
                    entities.GroupHuyets.Add(huyetObj);
                    results = entities.SaveChanges() > 0;
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Update group tìm huyệt
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool UpdateGroupInfo(GroupHuyetEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    EntityDB.GroupHuyet huyetObj = entities.GroupHuyets.FirstOrDefault(d => d.AutoID == obj.AutoID);
                    if (huyetObj != null)
                    {
                        huyetObj.Description = obj.Description;
                        huyetObj.Name = obj.Name;
                        // When neither Name nor Description changed, the method returns true
                        // without saving; a group that is not found returns false.
                        if (entities.Entry(huyetObj).State == System.Data.Entity.EntityState.Unchanged)
                        {
                            results = true;
                        }
                        else
                        {
                            results = entities.SaveChanges() > 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Cập nhật các điểm trong group.
        /// </summary>
        /// <param name="obj">Group</param>
        /// <returns></returns>
        public static bool UpdatepointsInGroupInfo(GroupHuyetEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // Replace-all of the group's point links. Existing HuyetBoHuyet rows with
                    // BoHuyetID equal to obj.AutoID are deleted and saved. A group with no links
                    // counts as success, so the insert step still runs.
                    var colections = entities.HuyetBoHuyets.Where(d => d.BoHuyetID == obj.AutoID);
                    if (colections.Any())
                    {
                        foreach (EntityDB.HuyetBoHuyet item in colections)
                        {
                            entities.HuyetBoHuyets.Remove(item);
                        }

                        results = entities.SaveChanges() > 0;
                    }
                    else
                    {
                        results = true;
                    }

                    // A null obj.Huyets throws here, is logged, and the method returns false after
                    // the deletes were already saved. An empty list leaves the group with no links
                    // and returns the result of the delete step.
                    if (results && obj.Huyets.Count > 0)
                    {
                        foreach (HuyetBoHuyetEntity item in obj.Huyets)
                        {
                            EntityDB.HuyetBoHuyet info = new EntityDB.HuyetBoHuyet();
                            info.Action = item.Action;
                            // BoHuyetID always comes from the group, not from the item; the other
                            // fields are taken from the item as given.
                            info.BoHuyetID = obj.AutoID;
                            info.CountAction = item.CountAction;
                            info.Number = item.Number;
                            info.PointID = item.PointID;
                            info.PointIndex = item.PointIndex;
                            entities.HuyetBoHuyets.Add(info);
                        }

                        results = entities.SaveChanges() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Lấy các tham số khởi tạo theo key truyền vào.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaulValue"></param>
        /// <returns></returns>
        private static SysParaEntity GetSysParaValue(string key, string defaulValue = "")
        {
            // Looks up the parameter by Field. When the key is missing, a row is inserted with
            // defaulValue and returned, so the first read of each key creates it. If that insert
            // writes nothing or throws, a SysParaEntity with default property values is returned.
            SysParaEntity results = new SysParaEntity();
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    EntityDB.SysPara info = entities.SysParas.FirstOrDefault(d => d.Field == key);
                    if (info != null)
                    {
                        results.AutoID = info.AutoID;
                        results.Value = info.Value;
                        results.Field = info.Field;
                    }
                    else
                    {
                        EntityDB.SysPara item = new EntityDB.SysPara();
                        item.Field = key;
                        item.Value = defaulValue;
                        entities.SysParas.Add(item);
                        if (entities.SaveChanges() > 0)
                        {
                            results.AutoID = item.AutoID;
                            results.Field = item.Field;
                            results.Value = item.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Lấy toàn toàn bộ các tham số khởi tạo.
        /// </summary>
        /// <returns></returns>
        public static MainSystemParaEntity GetSysParaValue()
        {
            // Reads the eight display parameters one key at a time, each through its own context.
            // Each call supplies the value stored when the key is absent: radii "5" and "10", and
            // hex colour strings for the fill, selected and border settings.
            MainSystemParaEntity results = new MainSystemParaEntity();
            try
            {
                results.PointRadius = GetSysParaValue(Common.Constances.Key_PointRadius, "5");
                results.PointHumanRadius = GetSysParaValue(Common.Constances.Key_PointHumanRadius, "10");
                results.ColorPointHuman = GetSysParaValue(Common.Constances.Key_ColorPointHuman, "#FF0000");
                results.ColorPoint = GetSysParaValue(Common.Constances.Key_ColorPoint, "#FF0000");
                results.ColorPointSelected = GetSysParaValue(Common.Constances.Key_ColorPointSelected, "#FFFF00");
                results.ColorPointHumanSelected = GetSysParaValue(Common.Constances.Key_ColorPointHumanSelected, "#FFFF00");
                results.BorderColorPoint = GetSysParaValue(Common.Constances.Key_BorderColorPoint, "#00FF00");
                results.BorderColotPointHuman = GetSysParaValue(Common.Constances.Key_BorderColorPointHuman, "#00FF00");
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Lưu lại từng dòng lên trên dtb.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static bool SaveSysParaItem(SysParaEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // Matches on both AutoID and Field, so the entity should come from
                    // GetSysParaValue with both set; a mismatch updates nothing and returns false.
                    // An unchanged Value returns true without saving.
                    EntityDB.SysPara info = entities.SysParas.FirstOrDefault(d => d.AutoID == obj.AutoID && d.Field == obj.Field);
                    if (info != null)
                    {
                        info.Value = obj.Value;
                        if (entities.Entry(info).State == System.Data.Entity.EntityState.Unchanged)
                        {
                            results = true;
                        }
                        else
                        {
                            results = entities.SaveChanges() > 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Lưu lại danh sách các tham số khởi tạo.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool SaveSysPara(MainSystemParaEntity obj)
        {
            bool results = false;
            try
            {
                // && stops at the first item that returns false, so the parameters after it in
                // this order are not saved, while the ones before it stay saved.
                results = SaveSysParaItem(obj.BorderColorPoint) && SaveSysParaItem(obj.BorderColotPointHuman) && SaveSysParaItem(obj.ColorPoint) && SaveSysParaItem(obj.ColorPointHuman) && SaveSysParaItem(obj.ColorPointHumanSelected) && SaveSysParaItem(obj.ColorPointSelected) && SaveSysParaItem(obj.PointHumanRadius) && SaveSysParaItem(obj.PointRadius);
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        ///  Hàm xóa youtube.
        /// </summary>
        /// <param name="linkID"></param>
        /// <returns></returns>
        public static bool RemoveLink(int linkID)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // Deletes the single link with this LinkID; an unknown id returns false.
                    EntityDB.GroupHuyetLink info = entities.GroupHuyetLinks.FirstOrDefault(d => d.LinkID == linkID);
                    if (info != null)
                    {
                        entities.GroupHuyetLinks.Remove(info);
                        results = entities.SaveChanges() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Get toàn bộ link youtube.
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public static List<GroupHuyetLinkEntity> GetAllLinkYouTube(int groupID)
        {
            List<GroupHuyetLinkEntity> results = new List<GroupHuyetLinkEntity>();

            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    var items = entities.GroupHuyetLinks.Where(d => d.GroupID == groupID);
                    if (items.Any())
                    {
                        // Index is a 1-based position in the order the query returns rows. It is
                        // recomputed on every call, restarts at 1 for each group and is not
                        // stored.
                        int index = 0;
                        foreach (EntityDB.GroupHuyetLink info in items)
                        {
                            GroupHuyetLinkEntity obj = new GroupHuyetLinkEntity();
                            obj.Link = info.Link;
                            obj.LinkID = info.LinkID;
                            obj.GroupID = info.GroupID;
                            index++;
                            obj.Index = index;
                            results.Add(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }

        /// <summary>
        /// Thêm link youtube
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool AddLinkYoutube(GroupHuyetLinkEntity obj)
        {
            bool results = false;
            try
            {
                using (EntityDB.DCDBEntities entities = new EntityDB.DCDBEntities())
                {
                    // Only Link and GroupID are copied; the LinkID assigned on insert is not
                    // written back to obj and can be read back through GetAllLinkYouTube.
                    EntityDB.GroupHuyetLink info = new EntityDB.GroupHuyetLink();
                    info.Link = obj.Link;
                    info.GroupID = obj.GroupID;
                    entities.GroupHuyetLinks.Add(info);
                    results = entities.SaveChanges() > 0;
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return results;
        }
    }
}
