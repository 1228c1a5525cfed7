/*
 * Static data-access helpers for user accounts: login by credentials or by license key, plus
 * adding, updating, changing the password of, removing and listing users. Each method opens its
 * own DCDBEntities context in a using block, finds a row with FirstOrDefault or Where, then reads
 * it or edits and saves it, so no state carries between calls. Each method catches any exception,
 * passes it to Common.ErrorHandle.WriteError, and returns false or an empty list instead of
 * throwing, so a caller cannot tell a database error from a no-match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business
{
    public class UserProvider
    {
        /// <summary>
        /// isAdmin keeps whatever value the caller passed unless a matching active user is found,
        /// in which case it receives that row's Admin value.
        /// </summary>
        public static bool Login(string username, string password, ref string isAdmin)
        {
            bool result = false;

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // Active is a string column, so 1.ToString() yields "1" and only rows whose
                    // Active is exactly "1" can log in.
                    var user = db.Users.FirstOrDefault(d => d.UserName == username && d.Password == password && d.Active == 1.ToString());
                    result = user != null;
                    if (result)
                    {
                        isAdmin = user.Admin;
                        // The forms authentication cookie is issued only after a match, under the
                        // caller's username string, and with persistence off it does not outlive
                        // the browser session.
                        System.Web.Security.FormsAuthentication.SetAuthCookie(username, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return result;
        }

        public static bool Login(string licenseKey)
        {
            bool result = false;

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // This overload matches on the license key alone, ignoring Active, and sets
                    // neither a cookie nor an admin flag.
                    var user = db.Users.FirstOrDefault(d => d.LicenseKey == licenseKey);
                    result = user != null;
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return result;
        }

        public static bool AddUser(Entity.UsersEntity obj)
        {
            bool result = false;

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // The existence check compares name and password together, so a row with the
                    // same name but a different password is not found and the insert goes ahead.
                    var user = db.Users.FirstOrDefault(d => d.UserName == obj.UserName && d.Password == obj.Password);
                    if (user == null)
                    {
                        user = new EntityDB.User();
                        user.UserName = obj.UserName;
                        user.Password = obj.Password;
                        user.LicenseKey = obj.LicenseKey;
                        user.Active = obj.Active;
                        user.Admin = obj.Admin;
                        user.Address = obj.Address;
                        user.BOD = obj.BOD;
                        user.Country = obj.Country;
                        user.Description = obj.Description;
                        user.Mail = obj.Mail;
                        user.Name = obj.Name;
                        user.Sex = obj.Sex;
                        user.Tel = obj.Tel;

                        db.Users.Add(user);
                        // Result is true when SaveChanges reports at least one written row; an
                        // existing name-and-password pair leaves it false.
                        result = db.SaveChanges() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return result;
        }

        public static bool UpdateUserInfo(Entity.UsersEntity obj)
        {
            bool result = false;

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // The row is found by UserName alone; Password and LicenseKey are not copied
                    // here, since ChangePass handles the password.
                    var user = db.Users.FirstOrDefault(d => d.UserName == obj.UserName);
                    if (user != null)
                    {
                        user.Description = obj.Description;
                        user.Country = obj.Country;
                        user.Tel = obj.Tel;
                        user.Mail = obj.Mail;
                        user.Sex = obj.Sex;
                        user.Name = obj.Name;
                        user.Address = obj.Address;
                        user.Admin = obj.Admin;
                        user.Active = obj.Active;

                        // A null BOD leaves the stored date in place rather than clearing it.
                        if (obj.BOD.HasValue)
                        {
                            user.BOD = obj.BOD;
                        }
                        // DbContext.Entry runs change detection by default, so if every assigned
                        // value equals the stored one the entry stays Unchanged; SaveChanges would
                        // then return 0, and this branch reports true instead, e.g. resubmitting
                        // identical data succeeds.
                        if (db.Entry(user).State == System.Data.Entity.EntityState.Unchanged)
                        {
                            result = true;
                        }
                        else
                        {
                            result = db.SaveChanges() > 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return result;
        }

        public static bool ChangePass(Entity.UsersEntity obj)
        {
            bool result = false;

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    var user = db.Users.FirstOrDefault(d => d.UserName == obj.UserName);
                    if (user != null)
                    {
                        user.Password = obj.Password;

                        // Same shortcut as in UpdateUserInfo: setting the password already stored
                        // returns true without a save.
                        if (db.Entry(user).State == System.Data.Entity.EntityState.Unchanged)
                        {
                            result = true;
                        }
                        else
                        {
                            result = db.SaveChanges() > 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return result;
        }

        public static bool RemoveUser(Entity.UsersEntity obj)
        {
            bool result = false;

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // Removal is keyed by UserName only; any other fields in obj are ignored.
                    var user = db.Users.FirstOrDefault(d => d.UserName == obj.UserName);
                    if (user != null)
                    {
                        db.Users.Remove(user);
                        result = db.SaveChanges() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            return result;
        }

        public static List<Entity.UsersEntity> GetAllUser()
        {
            List<Entity.UsersEntity> lst = new List<Entity.UsersEntity>();

            try
            {
                using (EntityDB.DCDBEntities db = new EntityDB.DCDBEntities())
                {
                    // The query is deferred, so Any and the foreach each send their own query to
                    // the database.
                    var users = db.Users.Where(d => d.Active == 1.ToString());

                    if (users.Any())
                    {
                        foreach (var user in users)
                        {
                            Entity.UsersEntity obj = new Entity.UsersEntity();
                            obj.UserName = user.UserName;
                            obj.Password = user.Password;
                            obj.LicenseKey = user.LicenseKey;
                            obj.Mail = user.Mail;
                            obj.Name = user.Name;
                            obj.Tel = user.Tel;
                            obj.Description = user.Description;
                            obj.Country = user.Country;
                            obj.BOD = user.BOD;
                            // BODString stays at its default when there is no date; 5 March 1990
                            // becomes "03/05/1990", with the separator taken from the current
                            // culture.
                            if (user.BOD.HasValue)
                            {
                                obj.BODString = user.BOD.Value.ToString("MM/dd/yyyy");
                            }
                            obj.Address = user.Address;
                            obj.Active = user.Active;
                            obj.Admin = user.Admin;

                            lst.Add(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            // An empty list means either no active users or a caught error.
            return lst;
        }
    }
}
