/*
 * Reads point and group data and builds report and image output from it. GetHuyets and
 * GetGroupHuyet each open their own DCDBEntities context, read the Huyets, GroupHuyets,
 * HuyetBoHuyets and GroupHuyetLinks tables, and copy the rows into Entity objects.
 * GetGroupPointReport uses TakeTemplatePath to turn a name into a template path, loads that
 * Stimulsoft report, sets three of its variables and compiles it. GetBitmapLayout looks up the
 * point row for each member of a GroupHuyetEntity and draws one cell per point into a 600×800 grid
 * bitmap, which it returns as a string from BitmapToBase64. All methods except TakeTemplatePath
 * catch every exception, pass it to Common.ErrorHandle.WriteError and return what they had built
 * so far, so callers get empty or partial results instead of errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Stimulsoft.Report;
using System.Drawing.Imaging;
using System.Drawing;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base;
using System.Drawing.Drawing2D;


namespace Business
{
    /// <summary>
    /// Has no instance state: every member is static, and the only shared value is
    /// ReportTempFolder.
    /// </summary>
    public class HuyetProvider
    {
        /// <summary>
        /// App-relative template root; Server.MapPath resolves the leading ~ in
        /// GetGroupPointReport. The field is public, static and writable, so assigning it changes
        /// every later template lookup in the process.
        /// </summary>
        public static string ReportTempFolder = "~/ReportTemplates/";

        /// <summary>
        /// lay toan bo danh sach huyet
        /// </summary>
        /// <returns></returns>
        public static List<Entity.PointEntity> GetHuyets()
        {
            // Rows are added one at a time, and the list is returned even if an exception stops
            // the loop, so a failure can produce a partial list.
            List<Entity.PointEntity> lst = new List<Entity.PointEntity>();
            try
            {
                // The context is disposed when the block ends; the copies made below do not depend
                // on it.
                using (EntityDB.DCDBEntities context = new EntityDB.DCDBEntities())
                {
                    var lstData = context.Huyets;
                    // If the table has no rows, the loop is skipped and the caller gets an empty
                    // list.
                    if (lstData.Any())
                    {
                        foreach (var item in lstData)
                        {
                            // Each row is copied field by field into a new PointEntity, so the
                            // returned objects are separate from the context's entities.
                            Entity.PointEntity objChild = new Entity.PointEntity();
                            objChild.AutoID = item.AutoID;
                            objChild.ChuTri = item.ChuTri;
                            objChild.CongDung = item.CongDung;
                            objChild.Description = item.Description;
                            objChild.IsMirron = item.IsMirron;
                            objChild.Number = item.Number;
                            objChild.Position = item.Position;
                            objChild.Region = item.Region;
                            objChild.X = item.X;
                            objChild.XReal = item.XReal;
                            objChild.Y = item.Y;
                            objChild.YReal = item.YReal;
                            lst.Add(objChild);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown; the caller cannot tell a failure from an
                // empty table.
                Common.ErrorHandle.WriteError(ex);
            }
            return lst;
        }

        /// <summary>
        /// lay bo huyet
        /// </summary>
        /// <returns></returns>
        public static List<Entity.GroupHuyetEntity> GetGroupHuyet(bool isPass = false)
        {
            // With isPass true, groups that have no HuyetBoHuyets rows are left out of the result.
            // With isPass false, they are kept with an empty Huyets list.
            List<Entity.GroupHuyetEntity> lst = new List<Entity.GroupHuyetEntity>();
            try
            {
                using (EntityDB.DCDBEntities context = new EntityDB.DCDBEntities())
                {
                    var lstGroup = context.GroupHuyets;
                    if (lstGroup.Any())
                    {
                        foreach (var gh in lstGroup)
                        {
                            Entity.GroupHuyetEntity objGroup = new Entity.GroupHuyetEntity();
                            objGroup.AutoID = gh.AutoID;
                            objGroup.Description = gh.Description;
                            objGroup.Name = gh.Name;

                            // Huyets is set before the lookup, so it is never null on a returned
                            // group, even when the group has no members.
                            objGroup.Huyets = new List<Entity.HuyetBoHuyetEntity>();
                            // Member rows are matched by BoHuyetID equal to the group's AutoID.
                            // This is a separate query for each group, run while the outer group
                            // enumeration is still open.
                            var lsthuyet = context.HuyetBoHuyets.Where(d => d.BoHuyetID == gh.AutoID);
                            if (lsthuyet.Any())
                            {
                                foreach (var item in lsthuyet)
                                {
                                    Entity.HuyetBoHuyetEntity hhEty = new Entity.HuyetBoHuyetEntity();
                                    hhEty.Action = item.Action;
                                    hhEty.AutoID = item.AutoID;
                                    hhEty.BoHuyetID = item.BoHuyetID;
                                    hhEty.CountAction = item.CountAction;
                                    hhEty.Number = item.Number;
                                    hhEty.PointID = item.PointID;
                                    hhEty.PointIndex = item.PointIndex;

                                    objGroup.Huyets.Add(hhEty);
                                }
                            }
                            else
                            {
                                // The continue skips link loading and the Add below, so the empty
                                // group is dropped completely, not just left without links.
                                if (isPass)
                                    continue;
                            }

                            // Links is always set, so a group with no link rows has an empty list,
                            // not null.
                            objGroup.Links = new List<Entity.GroupHuyetLinkEntity>();
                            var lstLink = context.GroupHuyetLinks.Where(d => d.GroupID == gh.AutoID);
                            if (lstLink.Any())
                            {
                                // index is declared inside the group loop, so numbering starts
                                // again for each group.
                                int index = 0;
                                foreach (var item in lstLink)
                                {
                                    Entity.GroupHuyetLinkEntity linkEty = new Entity.GroupHuyetLinkEntity();
                                    linkEty.Description = item.Description;
                                    linkEty.Frame = item.Frame;
                                    linkEty.GroupID = item.GroupID;
                                    linkEty.Link = item.Link;
                                    linkEty.LinkID = item.LinkID;

                                    // The index is 1-based and follows enumeration order; a group
                                    // with three link rows gets Index 1, 2 and 3.
                                    index++;
                                    linkEty.Index = index;

                                    objGroup.Links.Add(linkEty);
                                }
                            }
                            // Reached only if the group was not skipped by isPass.
                            lst.Add(objGroup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Groups added before the failure are kept in the returned list.
                Common.ErrorHandle.WriteError(ex);
            }
            return lst;
        }

        /// <summary>
        /// Builds the template path by removing every space from the name: "Group Point" becomes
        /// "~/ReportTemplates/GroupPoint.mrt". A null reportName throws here, because this method
        /// has no catch.
        /// </summary>
        public static String TakeTemplatePath(string reportName)
        {
            return String.Format("{0}{1}.mrt", HuyetProvider.ReportTempFolder, reportName.Replace(" ", ""));
        }

        /// <summary>
        /// imageData is a base64 PNG, with or without the data URL prefix; strName and lstListPoint
        /// are passed to the template as text.
        /// </summary>
        public static StiReport GetGroupPointReport(string fileName, string imageData, string strName, string lstListPoint)
        {
            // Created before the try, so a report object is returned even if loading or compiling
            // fails.
            StiReport obj = new StiReport();
            try
            {
                // A null fileName throws inside TakeTemplatePath, and the catch below handles it.
                string reportTemp = HuyetProvider.TakeTemplatePath(fileName);

                // Needs HttpContext.Current, so this works only during a web request; outside one,
                // the null dereference goes to the catch.
                obj.Load(System.Web.HttpContext.Current.Server.MapPath(reportTemp));

                // Only this exact PNG data URL prefix is removed; text with any other prefix is
                // passed on unchanged.
                string prex = @"data:image/png;base64,";

                // The remaining base64 text becomes the Image bound to the template's "img"
                // variable.
                Image img = StiImageConverter.StringToImage(imageData.Replace(prex, ""));
                // The template must define variables named img, tbxName and tbxListPoint. If one
                // is missing, the lookup or cast fails, and the remaining steps, including
                // Compile, are skipped.
                obj.Dictionary.Variables["img"].ValueObject = img;

                ((Stimulsoft.Report.Components.StiExpression)obj.Dictionary.Variables["tbxName"]).Value = strName;
                ((Stimulsoft.Report.Components.StiExpression)obj.Dictionary.Variables["tbxListPoint"]).Value = lstListPoint;

                // Compile runs only after all three variables are set.
                obj.Compile();
            }
            catch (Exception ex)
            {
                Common.ErrorHandle.WriteError(ex);
            }

            // On failure, this may be a report that is empty, partly filled or not compiled;
            // nothing here tells the caller which.
            return obj;
        }

        /// <summary>
        /// Draws one cell per point of the group into a 600×800 bitmap and returns the result of
        /// BitmapToBase64. Returns an empty string when no point is found or any step throws.
        /// </summary>
        public static string GetBitmapLayout(Entity.GroupHuyetEntity obj)
        {
            // Stays empty unless a bitmap is actually drawn and converted.
            string path = String.Empty;
            try
            {
                List<Entity.PointEntity> lstPoint = new List<Entity.PointEntity>();
                using (EntityDB.DCDBEntities context = new EntityDB.DCDBEntities())
                {
                    // Walks obj.Huyets in order, so cell order matches member order. A null obj or
                    // a null Huyets list throws and is caught below.
                    foreach (var item in obj.Huyets)
                    {
                        // One query per member. Members whose PointID has no Huyets row are
                        // skipped, so later cells move up to fill the gap.
                        var child = context.Huyets.FirstOrDefault(d => d.AutoID == item.PointID);
                        if (child != null)
                        {
                            // Only the fields used for drawing and labelling are copied.
                            lstPoint.Add(new Entity.PointEntity
                            {
                                AutoID = child.AutoID,
                                Number=child.Number,
                                Position=child.Position,
                                Region=child.Region,
                                XReal=child.XReal,
                                YReal=child.YReal,
                                Description=child.Description
                            });
                        }
                    }

                    // With no matching points, nothing is drawn and path stays empty.
                    if (lstPoint.Count > 0)
                    {
                        // The canvas is always 600×800, however many points there are; only the
                        // cell size changes.
                        Bitmap bmp = new Bitmap(600, 800);

                        int row = 1;
                        int col = 1;

                        int total = lstPoint.Count;
                        // Absorbs floating-point error in the square root, so a perfect square
                        // such as 9 is not treated as a non-square.
                        double tolerance = 0.001f;

                        // The grid is square with side ceil(sqrt(total)). For total 4, root is 2
                        // and the grid is 2×2. For total 5, root is about 2.236, so the grid is
                        // 3×3 with four cells left empty.
                        double root = Math.Sqrt(total);
                        double rootFloor = Math.Floor(root);
                        if (root - rootFloor <= tolerance)
                        {
                            row = col = (int)Math.Floor(root);
                        }
                        else
                        {
                            row = col = (int)Math.Floor(root) + 1;
                        }

                        // Integer division truncates. For a 3×3 grid, cells are 200×266, which
                        // leaves a 2-pixel strip at the bottom that no cell covers.
                        int pieceWidth = bmp.Width / row;
                        int pieceHeight = bmp.Height / col;

                        using (Graphics graphics = Graphics.FromImage(bmp))
                        {
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            graphics.Clear(Color.White);

                            // startx and starty hold the top-left canvas position of the current
                            // cell.
                            int startx = 0, starty = 0;

                            // pos is the column index. Starting at -1 makes the first increment
                            // give column 0.
                            int pos = -1;
                            foreach (var item in lstPoint)
                            {
                                // Each point gets its own cell-sized bitmap, so drawing that goes
                                // past the cell edge is clipped before the cell is copied onto the
                                // canvas.
                                Bitmap bit = new Bitmap(pieceWidth, pieceHeight);

                                double ratio = 1;
                                int w = 1, h = 1;
                                // start is the vertical offset used to centre the scaled source
                                // image in the cell: positive means the image is cropped, negative
                                // means it is padded.
                                int start = 0;

                                // Cells fill left to right. With row 3, the fourth point sets pos
                                // to 3, which wraps it to column 0 and moves starty down one cell
                                // height.
                                pos = pos + 1;
                                if (pos == row)
                                {
                                    pos = 0;
                                    startx = 0;
                                    starty = starty + pieceHeight;
                                }

                                startx = pieceWidth * pos;

                                Graphics g = Graphics.FromImage(bit);
                                try
                                {
                                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                                    g.Clear(Color.White);

                                    int x = 0, y = 0;
                                    Rectangle recSource, recDes;
                                    // Region picks the source image and its size, which the code
                                    // uses as source width and height. An unknown Region goes to
                                    // default, so the cell gets only the number badge.
                                    switch (item.Region)
                                    {
                                        // Scales the image to the cell width. With a 200×266 cell,
                                        // ratio is 261/200 = 1.305, the scaled height h is
                                        // (int)(453/1.305) = 347, and start is (347-266)/2 = 40.
                                        case "0":
                                            {
                                                ratio = 261f / pieceWidth;

                                                h = (int)(453 / ratio);
                                                start = (h - pieceHeight) / 2;
                                                if (start > 0)
                                                {
                                                    // The image is taller than the cell, so copying
                                                    // starts start*ratio source pixels down: with the
                                                    // numbers above, y 52 and height 347 in source
                                                    // pixels.
                                                    recSource = new Rectangle(0, (int)(start * ratio), 261, (int)(pieceHeight * ratio));
                                                    recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                }
                                                else
                                                {
                                                    if (start < 0)
                                                    {
                                                        // The image is shorter than the cell, so it is drawn
                                                        // at full width and height h, pushed down by -start
                                                        // to centre it vertically.
                                                        recSource = new Rectangle(0, 0, 261, (int)(h * ratio));
                                                        recDes = new Rectangle(0, -start, pieceWidth, h);
                                                    }
                                                    else
                                                    {
                                                        // When start is exactly 0, the scaled height matches
                                                        // the cell, so the whole image maps onto the whole
                                                        // cell.
                                                        recSource = new Rectangle(0, 0, 261, 453);
                                                        recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                    }

                                                }
                                                g.DrawImage(Common.clsImageProcess._EarLeft, recDes, recSource, GraphicsUnit.Pixel);

                                                // XReal and YReal are in source-image pixels.
                                                // Dividing by ratio converts them to cell pixels,
                                                // and subtracting start keeps the dot aligned after
                                                // cropping or padding.
                                                x = (int)((item.XReal / ratio));
                                                y = (int)((item.YReal / ratio)) - start;

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 0, 0)))
                                                {
                                                    // Draws a red dot 10 pixels across, centred on the
                                                    // point.
                                                    g.FillEllipse(brush, new Rectangle(x - 5, y - 5, 10, 10));
                                                }
                                                break;
                                            }
                                        // Same cropping and centring scheme as region 0, using
                                        // _HafFaceLeft with source size 956×1129.
                                        case "1":
                                            {
                                                ratio = 956f / pieceWidth;

                                                h = (int)(1129 / ratio);
                                                start = (h - pieceHeight) / 2;
                                                if (start > 0)
                                                {
                                                    // In this case the crop keeps the full source
                                                    // height, starting at start*ratio, and maps it onto
                                                    // the whole cell.
                                                    recSource = new Rectangle(0, (int)(start * ratio), 956, 1129);
                                                    recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                }
                                                else
                                                {
                                                    if (start < 0)
                                                    {
                                                        recSource = new Rectangle(0, 0, 956, (int)(h * ratio));
                                                        recDes = new Rectangle(0, -start, pieceWidth, h);
                                                    }
                                                    else
                                                    {
                                                        recSource = new Rectangle(0, 0, 956, 1129);
                                                        recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                    }

                                                }
                                                g.DrawImage(Common.clsImageProcess._HafFaceLeft, recDes, recSource, GraphicsUnit.Pixel);

                                                x = (int)((item.XReal / ratio));
                                                y = (int)((item.YReal / ratio)) - start;

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 0, 0)))
                                                {
                                                    g.FillEllipse(brush, new Rectangle(x - 5, y - 5, 10, 10));
                                                }
                                                break;
                                            }
                                        // Same scheme with _FrontFace and source size 899×1138.
                                        case "2":
                                            {
                                                ratio = 899f / pieceWidth;

                                                h = (int)(1138 / ratio);
                                                start = (h - pieceHeight) / 2;
                                                if (start > 0)
                                                {
                                                    recSource = new Rectangle(0, (int)(start * ratio), 899, 1138);
                                                    recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                }
                                                else
                                                {
                                                    if (start < 0)
                                                    {
                                                        recSource = new Rectangle(0, 0, 899, (int)(h * ratio));
                                                        recDes = new Rectangle(0, -start, pieceWidth, h);
                                                    }
                                                    else
                                                    {
                                                        recSource = new Rectangle(0, 0, 899, 1138);
                                                        recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                    }

                                                }
                                                g.DrawImage(Common.clsImageProcess._FrontFace, recDes, recSource, GraphicsUnit.Pixel);

                                                x = (int)((item.XReal / ratio));
                                                y = (int)((item.YReal / ratio)) - start;

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 0, 0)))
                                                {
                                                    g.FillEllipse(brush, new Rectangle(x - 5, y - 5, 10, 10));
                                                }
                                                break;
                                            }
                                        // Same scheme and dimensions as region 1, but using
                                        // _HafFaceRight.
                                        case "3":
                                            {
                                                ratio = 956f / pieceWidth;

                                                h = (int)(1129 / ratio);
                                                start = (h - pieceHeight) / 2;
                                                if (start > 0)
                                                {
                                                    recSource = new Rectangle(0, (int)(start * ratio), 956, 1129);
                                                    recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                }
                                                else
                                                {
                                                    if (start < 0)
                                                    {
                                                        recSource = new Rectangle(0, 0, 956, (int)(h * ratio));
                                                        recDes = new Rectangle(0, -start, pieceWidth, h);
                                                    }
                                                    else
                                                    {
                                                        recSource = new Rectangle(0, 0, 956, 1129);
                                                        recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                    }

                                                }
                                                g.DrawImage(Common.clsImageProcess._HafFaceRight, recDes, recSource, GraphicsUnit.Pixel);

                                                x = (int)((item.XReal / ratio));
                                                y = (int)((item.YReal / ratio)) - start;

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 0, 0)))
                                                {
                                                    g.FillEllipse(brush, new Rectangle(x - 5, y - 5, 10, 10));
                                                }
                                                break;
                                            }
                                        // Same scheme and dimensions as region 0, but using
                                        // _EarRight.
                                        case "4":
                                            {
                                                ratio = 261f / pieceWidth;

                                                h = (int)(453 / ratio);
                                                start = (h - pieceHeight) / 2;
                                                if (start > 0)
                                                {
                                                    recSource = new Rectangle(0, (int)(start * ratio), 261, (int)(pieceHeight * ratio));
                                                    recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                }
                                                else
                                                {
                                                    if (start < 0)
                                                    {
                                                        recSource = new Rectangle(0, 0, 261, (int)(h * ratio));
                                                        recDes = new Rectangle(0, -start, pieceWidth, h);
                                                    }
                                                    else
                                                    {
                                                        recSource = new Rectangle(0, 0, 261, 453);
                                                        recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                    }

                                                }
                                                g.DrawImage(Common.clsImageProcess._EarRight, recDes, recSource, GraphicsUnit.Pixel);

                                                x = (int)((item.XReal / ratio));
                                                y = (int)((item.YReal / ratio)) - start;

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 0, 0)))
                                                {
                                                    g.FillEllipse(brush, new Rectangle(x - 5, y - 5, 10, 10));
                                                }
                                                break;
                                            }
                                        case "5":
                                            {
                                                // A wide source, so padding is common. With a
                                                // 300×400 cell, ratio is 1.4, h is 192 and start is
                                                // -104. The image is drawn at y 104 with height 192,
                                                // and the dot's y becomes YReal/1.4 + 104.
                                                ratio = 420f / pieceWidth;

                                                h = (int)(269 / ratio);
                                                start = (h - pieceHeight) / 2;
                                                if (start > 0)
                                                {
                                                    recSource = new Rectangle(0, (int)(start * ratio), 420, 269);
                                                    recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                }
                                                else
                                                {
                                                    if (start < 0)
                                                    {
                                                        recSource = new Rectangle(0, 0, 420, (int)(h * ratio));
                                                        recDes = new Rectangle(0, -start, pieceWidth, h);
                                                    }
                                                    else
                                                    {
                                                        recSource = new Rectangle(0, 0, 420, 269);
                                                        recDes = new Rectangle(0, 0, pieceWidth, pieceHeight);
                                                    }

                                                }
                                                g.DrawImage(Common.clsImageProcess._Nose, recDes, recSource, GraphicsUnit.Pixel);

                                                x = (int)((item.XReal / ratio));
                                                y = (int)((item.YReal / ratio)) - start;

                                                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 0, 0)))
                                                {
                                                    g.FillEllipse(brush, new Rectangle(x - 5, y - 5, 10, 10));
                                                }
                                                break;
                                            }
                                        // No image and no dot are drawn, but the badge below is
                                        // still added.
                                        default:
                                            break;
                                    }

                                    // Every cell gets a grey circle at its top-left corner, 30
                                    // pixels across and centred at (19, 19), whatever its Region.
                                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 128, 128, 128)))
                                    {
                                        g.FillEllipse(brush, new Rectangle(4, 4, 30, 30));

                                        using (Font font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel))
                                        using (SolidBrush white = new SolidBrush(Color.White))
                                        {
                                            // The label is measured first so it can be centred:
                                            // horizontally on x 19, vertically on y 22.
                                            SizeF sizeName = g.MeasureString(item.Number, font);
                                            g.DrawString(item.Number, font, white, 19 - sizeName.Width / 2, 22 - sizeName.Height / 2);
                                        }
                                    }
                                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                                }
                                finally
                                {
                                    // The finally block disposes the cell's Graphics even when
                                    // drawing throws, so the failure reaches the outer catch
                                    // without leaking it.
                                    if (g != null)
                                        g.Dispose();
                                }
                                // Cells are copied unscaled at their top-left corner, then the
                                // per-cell bitmap is disposed.
                                graphics.DrawImage(bit, startx, starty);
                                bit.Dispose();
                            }

                            // Grid lines are drawn after all cells, so they lie on top of cell
                            // content.
                            using (Pen pen = new Pen(Color.Black))
                            {
                                pen.Width = 1;

                                pos = 0;
                                // row - 1 inner lines in each direction: vertical lines at
                                // multiples of pieceWidth and horizontal lines at multiples of
                                // pieceHeight, each spanning the full canvas.
                                for (int i = 1; i < row; i++)
                                {
                                    startx = i * pieceWidth;
                                    starty = i * pieceHeight;

                                    graphics.DrawLine(pen, new Point(startx, 0), new Point(startx, 800));
                                    graphics.DrawLine(pen, new Point(0, starty), new Point(600, starty));
                                }

                                // The border is 599×799 so that its right and bottom edges fall on
                                // the last pixel column and row of the 600×800 bitmap.
                                graphics.DrawRectangle(pen, new Rectangle(0, 0, 599, 799));
                            }
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        }

                        // The canvas is converted before it is disposed; only the string is
                        // returned.
                        path = Common.clsImageProcess.BitmapToBase64(bmp);
                        bmp.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null argument or a database error, leaves path empty.
                Common.ErrorHandle.WriteError(ex);
            }
            // Returns either the converted image string or an empty string, never null from this
            // code.
            return path;
        }
    }
}
