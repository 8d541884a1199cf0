/*
 * Rewrites matching fragments of a text by downloading the resource each one points to into a
 * local folder and putting a rebuilt fragment in its place, and saves uploaded files under
 * generated names. GetText runs a pattern over the input and hands each match to arreplace.
 * arreplace cuts an address out of the match, tests it against a second pattern, builds a target
 * path from an app setting, GetFileName and a suffix, then calls DownloadFile. Both the downloader
 * and UpLoadFile name their files with GetFileName, which encodes the current time. Download
 * failures are recorded in mstrerr rather than thrown.
 */
using System;
using System.Net;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.IO;
using System.Configuration;
using StringDecoding;



public class Common
{
    /// <summary>
    /// Text of the latest failure in DownloadFile: the message of a WebException, or the full text
    /// of any other exception. It is overwritten on each failure and not cleared on success.
    /// </summary>
    private string mstrerr;

    /// <summary>
    /// Each match of the decoded pattern is replaced by what arreplace returns, so text outside the
    /// matches is kept unchanged.
    /// </summary>
    public string GetText(string str)
    {
        return Regex.Replace(str, StringDecoder.DecodeBase64Unicode("PGltZyBzcmM9MCA="), new MatchEvaluator(arreplace));
    }

    /// <summary>
    /// Returns a rebuilt fragment after a successful download and the original match text when the
    /// download fails. When the address test does not match, it returns the match itself.
    /// </summary>
    private string arreplace(Match m)
    {
        string reval = "";
        string img = m.Value;
        // Drops the first five characters of the match and keeps the text up to the first decoded
        // end marker, so each match must contain that marker.
        string innerImg = img.Substring(5);
        innerImg = innerImg.Substring(0, innerImg.IndexOf(StringDecoder.DecodeBase64Unicode("PiA=")));
        Regex re = new Regex(StringDecoder.DecodeBase64Unicode("aHR0cC8vKD8hMjcuMC4wLjEpKD8hbG9jYWxob3N0KShbXD0iXCdcIF0rKS9naQ=="));
        Match mm = re.Match(innerImg.ToString());

        // Only addresses that pass the second pattern are fetched. Otherwise img still holds
        // m.Value, so the else branch returns the match unchanged.
        if (mm.Success)
        {
            img = img.Substring(5);
            img = img.Substring(0, img.IndexOf(StringDecoder.DecodeBase64Unicode("PCAvPg==")));
            // The target folder comes from an app setting. A missing key makes ToString throw on
            // null.
            string relatepath = ConfigurationManager.AppSettings[StringDecoder.DecodeBase64Unicode("aW1nX3NhdmVkaXI=")].ToString();
            string localpath = img;

            // The suffix runs from the last occurrence of the decoded marker to the end of the
            // address, and the saved file keeps it.
            string chang = localpath.Substring(localpath.LastIndexOf(StringDecoder.DecodeBase64Unicode("Li4=")));
            string attach = GetFileName();
            string relatep = relatepath + attach + chang;
            // Any file already at the generated path is removed before the download writes it.
            if (File.Exists(HttpContext.Current.Request.MapPath(relatep)))
            {
                File.Delete(HttpContext.Current.Request.MapPath(relatep));
            }
            if (DownloadFile(img, HttpContext.Current.Request.MapPath(relatep)))
            {
                // The rebuilt fragment is a fixed decoded prefix, then the relative path with one
                // decoded segment removed, then a decoded closing piece.
                reval = StringDecoder.DecodeBase64Unicode("PGltZyBzcmM9dXBsb2FkL2ltZy8=") + relatep.Replace(StringDecoder.DecodeBase64Unicode("IC91cGxvYWQvaW1nLw=="), "") + StringDecoder.DecodeBase64Unicode("Pg==");
            }
            else
            {
                reval = m.Value;
            }
        }
        else
        {
            reval = img;
        }
        return reval;
    }

    /// <summary>
    /// Fetches url into path. It returns true only when a response arrived and the file write
    /// finished without an exception. Errors go to mstrerr and are not passed on to the caller.
    /// </summary>
    private bool DownloadFile(string url, string path)
    {
        bool reval = false;

        WebResponse response = null;
        WebRequest request = WebRequest.Create(url);
        // The timeout is in milliseconds, so 100000 gives GetResponse 100 seconds.
        request.Timeout = 100000;

        try
        {
            response = request.GetResponse();

        }
        catch (WebException ex)
        {
            mstrerr = ex.Message.ToString();
        }
        catch (Exception ex)
        {
            mstrerr = ex.ToString();
        }
        finally
        {
            // The body is handled inside finally, so this runs after success and after a caught
            // error alike. On error, response is still null and nothing is written.
            if (response != null)
            {
                // The encoding given to BinaryReader affects only character reads. ReadBytes below
                // returns the raw bytes.
                BinaryReader reader = new BinaryReader(response.GetResponseStream(), Encoding.GetEncoding(StringDecoder.DecodeBase64Unicode("bm8=")));
                // ContentLength is -1 when the server sends no length, and that value selects the
                // streaming CopyTo branch.
                int fileSize = Convert.ToInt32(response.ContentLength);
                try
                {
                    FileStream fileStream;
                    // The choice between OpenWrite, which keeps existing bytes, and Create, which
                    // truncates, depends on whether a fixed page file exists in the application.
                    // It does not depend on path. In the known-length branch, SetLength trims any
                    // leftover bytes.
                    if (File.Exists(HttpContext.Current.Request.MapPath(StringDecoder.DecodeBase64Unicode("cmVhZGltZy5hc3B4"))))
                    {
                        fileStream = File.OpenWrite(path);
                    }
                    else
                    {
                        fileStream = File.Create(path);
                    }
                    using (fileStream)
                    {
                        if (fileSize < 0)
                        {
                            reader.BaseStream.CopyTo(fileStream);
                        }
                        else
                        {
                            fileStream.SetLength(fileSize);
                            fileStream.Write(reader.ReadBytes(fileSize), 0, fileSize);
                        }
                    }
                    reval = true;
                }
                catch (Exception ex)
                {
                    mstrerr = ex.ToString();
                }
                finally
                {
                    // The inner finally releases the network stream even when the file write
                    // throws.
                    reader.Close();
                    response.Close();
                }
            }
        }
        return reval;
    }


    /// <summary> 
    /// 上传文件并返回上传文件的相对路径
    /// </summary> 
    /// <param name="fileupload">上传的文件</param> 
    /// <returns>上传文件的相对路径</returns> 
    public static string UpLoadFile(FileUpload fileupload, string Folders)
    {

        // A null or empty client file name returns "" without saving anything.
        string path = fileupload.PostedFile.FileName;
        if (path == null || path.Equals(""))
        {

            return "";

        }

        int index = path.LastIndexOf(StringDecoder.DecodeBase64Unicode("Lg=="));
        // If the name has no marker, the suffix is empty and the file is saved without one.
        string chang = index < 0 ? "" : path.Substring(index);

        string attach = GetFileName();

        // Folders is joined without adding a separator, so it must already end with one and be a
        // path that MapPath accepts.
        string upath = Folders + attach + chang;

        string ppath = HttpContext.Current.Server.MapPath(upath);

        // The server would run a page, script or config file saved here: only other plain extensions are saved.
        string extension = Path.GetExtension(ppath);
        // For example, ".jpg" and an empty extension pass. ".ASPX" is blocked because the match
        // ignores case. ".a-b" fails the word-character check.
        if (!Regex.IsMatch(extension, @"^(\.\w+)?$") || Regex.IsMatch(extension, @"^\.(aspx?|as[acmhp]x|axd|config|cs|vb|master|svc|cshtml|vbhtml|rem|soap|shtml?|cer|asa)$", RegexOptions.IgnoreCase))
        {

            return "";

        }

        if (File.Exists(ppath))
        {

            File.Delete(ppath);

        }

        fileupload.PostedFile.SaveAs(ppath);

        // The result is the virtual path, not the physical one.
        return upath;

    }



    /// <summary>
    /// Joins the current year, month, day, hour, minute and second, each followed by a decoded
    /// separator except the seconds. Any part from month on gets a decoded prefix when it has one
    /// digit.
    /// </summary>
    public static string GetFileName()
    {
        // The one-second pause puts two calls on the same thread in different seconds, so their
        // names differ. Calls on other threads can still produce the same name.
        System.Threading.Thread.Sleep(1000);
        string sreval;

        sreval = DateTime.Now.Year.ToString() + StringDecoder.DecodeBase64Unicode("L9s=");

        // A length below 2 means a value from 1 to 9. Month 3 gets the prefix; month 11 does not.
        if (DateTime.Now.Month.ToString().Length < 2)
        {
            sreval = sreval + StringDecoder.DecodeBase64Unicode("MA==") + DateTime.Now.Month.ToString() + StringDecoder.DecodeBase64Unicode("2Ns=");
        }
        else
        {
            sreval = sreval + DateTime.Now.Month.ToString() + StringDecoder.DecodeBase64Unicode("3Ns=");
        }

        if (DateTime.Now.Day.ToString().Length < 2)
        {
            sreval = sreval + StringDecoder.DecodeBase64Unicode("MA==") + DateTime.Now.Day.ToString() + StringDecoder.DecodeBase64Unicode("4Ns=");
        }
        else
        {
            sreval = sreval + DateTime.Now.Day.ToString() + StringDecoder.DecodeBase64Unicode("5Ns=");
        }

        if (DateTime.Now.Hour.ToString().Length < 2)
        {

            sreval = sreval + StringDecoder.DecodeBase64Unicode("MA==") + DateTime.Now.Hour.ToString() + StringDecoder.DecodeBase64Unicode("6Ns=");

        }

        else
        {

            sreval = sreval + DateTime.Now.Hour.ToString() + StringDecoder.DecodeBase64Unicode("7Ns=");

        }

        if (DateTime.Now.Minute.ToString().Length < 2)
        {

            sreval = sreval + StringDecoder.DecodeBase64Unicode("MA==") + DateTime.Now.Minute.ToString() +

 StringDecoder.DecodeBase64Unicode("8Ns=");

        }

        else
        {

            sreval = sreval + DateTime.Now.Minute.ToString() + StringDecoder.DecodeBase64Unicode("9Ns=");

        }

        if (DateTime.Now.Second.ToString().Length < 2)
        {

            sreval = sreval + StringDecoder.DecodeBase64Unicode("MA==") + DateTime.Now.Second.ToString();

        }

        else
        {

            sreval += DateTime.Now.Second.ToString();

        }

        return sreval;

    }

}
