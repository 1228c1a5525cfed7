/*
 * Builds bundles of localized UI text for one language. Each method opens its own database
 * context, loads every LangPara row whose LangID matches, and copies the rows for a fixed set of
 * UserKey values into fields of a new entity object. The methods share no state, and nothing is
 * cached, so each call queries the table again. Errors never reach the caller: they are logged
 * through Common.ErrorHandle.WriteError, and the object is returned with whatever fields were
 * filled before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business
{
    /// <summary>
    /// Static lookups only; there are no instance members, so callers use the class name directly.
    /// </summary>
    public class LangProvider
    {
        /// <summary>
        /// Returns the main-screen text set for langID, one LangParaEntity per known key, or an
        /// object with unset fields when the language has no rows or a lookup fails.
        /// </summary>
        public static Entity.LangMainEntity GetLangMain(string langID)
        {
            // Created before the try so a usable object is returned even when the query or a copy
            // throws.
            Entity.LangMainEntity obj = new Entity.LangMainEntity();
            try
            {
                // The context is disposed when the block ends, so all rows are materialized with
                // ToList before any matching.
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // One query loads every row for the language; the key lookups below then run
                    // in memory on this list instead of sending one query per key.
                    List<EntityDB.LangPara> lst = db.LangParas.Where(d => d.LangID == langID).ToList();

                    // An unknown or empty langID gives an empty list, so every field is left at
                    // its default.
                    if (lst != null && lst.Count > 0) //> 0 thì gán dữ liệu
                    {
                        // FirstOrDefault returns null when the key is absent, and reading
                        // entity.AutoID then throws. The catch below logs it, and every field
                        // after that key stays unset. For example, if only Key_Point is missing,
                        // Key_Close through Key_Ok are filled and Key_Point through
                        // Key_CountAction are not.
                        EntityDB.LangPara entity = lst.FirstOrDefault(d => d.UserKey == "Key_Close");
                        // Copies the four columns into a separate entity, so the returned object
                        // holds no reference to rows from the disposed context.
                        obj.Key_Close = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_BodyPointInfomation");
                        obj.Key_BodyPointInfomation = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_FindPoint");
                        obj.Key_FindPoint = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_No");
                        obj.Key_No = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Number");
                        obj.Key_Number = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Ok");
                        obj.Key_Ok = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Point");
                        obj.Key_Point = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_PointGroup");
                        obj.Key_PointGroup = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        // The stored key is spelled Key_PointInformation, while the target field
                        // is spelled Key_PointInfomation; the two spellings must both be kept as
                        // they are.
                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_PointInformation");
                        obj.Key_PointInfomation = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Setting");
                        obj.Key_Setting = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_ShowGrid");
                        obj.Key_ShowGrid = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_ShowObject");
                        obj.Key_ShowObject = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };


                        // Fields are filled in this order, so a missing key affects only this
                        // field and the ones after it.
                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_UniversalSearch");
                        obj.Key_UniversalSearch = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };


                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Yes");
                        obj.Key_Yes = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Description");
                        obj.Key_Description = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Uses");
                        obj.Key_Uses = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Treatment");
                        obj.Key_Treatment = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Action");
                        obj.Key_Action = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        // Last key copied; a new key needs its own lookup and copy here and a
                        // matching field on LangMainEntity.
                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_CountAction");
                        obj.Key_CountAction = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers cannot tell a complete result
                // from a partial one.
                Common.ErrorHandle.WriteError(ex);
            }

            // Never null: always the object created at the start of the method, filled completely,
            // partly or not at all.
            return obj;
        }

        /// <summary>
        /// Same loading and copying pattern as GetLangMain, for the smaller set of keys used by the
        /// login screen.
        /// </summary>
        public static Entity.LangLoginEntity GetLangLogin(string langID)
        {
            Entity.LangLoginEntity obj = new Entity.LangLoginEntity();
            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // Loads all rows for the language, including main-screen keys that this method
                    // does not use.
                    List<EntityDB.LangPara> lst = db.LangParas.Where(d => d.LangID == langID).ToList();

                    if (lst != null && lst.Count > 0) //> 0 thì gán dữ liệu
                    {
                        // A missing key here throws on entity.AutoID as well, leaving this field
                        // and the later login fields unset.
                        EntityDB.LangPara entity = lst.FirstOrDefault(d => d.UserKey == "Key_PleaseSignIn");
                        obj.Key_PleaseSignIn = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Language");
                        obj.Key_Language = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Login");
                        obj.Key_Login = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_Username");
                        obj.Key_Username = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };

                        // Key_LicenseKey is the last field set; adding a login key means one more
                        // lookup and a matching field on LangLoginEntity.
                        entity = lst.FirstOrDefault(d => d.UserKey == "Key_LicenseKey");
                        obj.Key_LicenseKey = new Entity.LangParaEntity() { AutoID = entity.AutoID, LangID = entity.LangID, UserKey = entity.UserKey, Value = entity.Value, };
                    }
                }
            }
            catch (Exception ex)
            {
                // As in GetLangMain, the error is only logged, and the partly filled object is
                // still returned.
                Common.ErrorHandle.WriteError(ex);
            }

            return obj;
        }
    }
}
