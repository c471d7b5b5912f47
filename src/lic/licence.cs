/*
 * Provides a COM-visible class that holds a symmetric cipher pair and posts a request string to a
 * configured server. Encrypt and Decrypt hash a static secret with MD5 to get a Triple DES key,
 * use ECB mode with PKCS7 padding, and carry the ciphertext as Base64. SendRequest posts to the
 * LicenceServer setting. On any exception it falls back to SendRequestip, which posts to
 * LicenceServerIp. Both read the reply from the response status description.
 */
namespace lic
{
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    [ClassInterface(ClassInterfaceType.None), ComVisible(true), ProgId("lic.licence"), Guid("7884998B-0504-4CBE-9FF9-6BBAA9776188")]
public class licence
{
    /// <summary>
    /// Encrypt and Decrypt both build their key from this value, so changing it makes earlier
    /// ciphertext undecryptable.
    /// </summary>
    private static string sSecKey = "YOUR_SECRET_KEY";

    public static string Encrypt(string toEncrypt)
    {
         
            byte[] key;
            byte[] bytes = Encoding.UTF8.GetBytes(toEncrypt);
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            // MD5 gives 16 bytes, which Triple DES takes as a two-key key, with the first 8 bytes
            // reused as the third.
            key = provider.ComputeHash(Encoding.UTF8.GetBytes(sSecKey));
            provider.Clear();
            TripleDESCryptoServiceProvider provider2 = new TripleDESCryptoServiceProvider();
            provider2.Key = key;
            provider2.Mode = CipherMode.ECB;
            provider2.Padding = PaddingMode.PKCS7;
            ICryptoTransform transform = provider2.CreateEncryptor();
            byte[] inArray = transform.TransformFinalBlock(bytes, 0, bytes.Length);
            provider2.Clear();
            return Convert.ToBase64String(inArray, 0, inArray.Length);
        
    }

    public static string Decrypt(string cipherString)
    {
        // Empty input returns early. Any other input must be valid Base64, or FromBase64String
        // throws.
        if (cipherString == "")
        {
            return "";
        }
      
            byte[] key;
            byte[] buffer = Convert.FromBase64String(cipherString);
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            key = provider.ComputeHash(Encoding.UTF8.GetBytes(sSecKey));
            provider.Clear();
            TripleDESCryptoServiceProvider provider2 = new TripleDESCryptoServiceProvider();
            provider2.Key = key;
            provider2.Mode = CipherMode.ECB;
            provider2.Padding = PaddingMode.PKCS7;
            ICryptoTransform transform = provider2.CreateDecryptor();
            byte[] bytes = transform.TransformFinalBlock(buffer, 0, buffer.Length);
            provider2.Clear();
            return Encoding.UTF8.GetString(bytes);
        
    }

    public static string GetDecrypt(string instr)
    {
        return instr;
    }

    public static string GetEncrypt(string instr)
    {
        return instr;
    }

    public static void Getdbdetail()
    {
       
    }

    public static string SendRequest(string ReqString)
    {
         string finstr = string.Empty;
        try
        {
            // A missing setting makes Create throw, and the catch below then routes the call to
            // the fallback.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["LicenceServer"]);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.ASCII))
            {
                writer.Write(licence.GetEncrypt(ReqString));
            }
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            // The reply comes from the status description, not the body. For "OK&&&abc", index 1
            // gives "abc". Without the separator, the index throws and the fallback runs.
            finstr = response.StatusDescription.Split(new string[] { "&&&" }, StringSplitOptions.None)[1];
          

        }
        catch (Exception ex)
        {
            // Network and parsing failures alike retry once against the address-based endpoint.
            finstr = licence.SendRequestip(ReqString);
            DIS_SCAN.Logs.LogWriter.Log(ex);
        }
        return licence.GetDecrypt(finstr);
    }

    public static string SendRequestip(string ReqString)
    {
        string finstr =string .Empty;
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["LicenceServerIp"]);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Accept = "Accept=text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.ASCII))
            {
                writer.Write(licence.GetEncrypt(ReqString));
            }
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            finstr = response.StatusDescription.Split(new string[] { "&&&" }, StringSplitOptions.None)[1];
        }
        catch (Exception ex)
        {
            DIS_SCAN.Logs.LogWriter.Log(ex);
            // There is no further fallback, so the user is told and an empty string is returned
            // instead of an exception.
            MessageBox.Show("Connectivity issue pls check your internet connection");
        }
        return finstr;
    }
}
}
