/*
 * Sends a text message to one or more mobile numbers by posting a URL-encoded form to a fixed HTTP
 * endpoint, either blocking the caller or in the background. Send and SendAsync build the same
 * four form fields (account name, password, comma-joined numbers and the text) and pass them to
 * Post or PostAsync. Post turns the dictionary into key=value pairs joined by ampersands, writes
 * them as a UTF-8 body and reads the whole response as a string, which Send ignores. PostAsync
 * runs that same Post through a delegate started with BeginInvoke, then calls the caller's
 * callback with its state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace EvvoVo.Trading.Strategy
{
	public static class SMS
	{
        const string URL = "http://sms.example/send.php";
        const string MOBILE = "mobile";
        const string TEXT = "text";
        const string USER_ID_TAG = "username";
        const string PASSWORD_TAG = "password";
        const string USER_ID = "smsuser";
        const string PASSWORD = "YOUR_SMS_PASSWORD";

        public static void Send(string text, params string[] mobiles)
        {
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas[USER_ID_TAG] = USER_ID;
            datas[PASSWORD_TAG] = PASSWORD;
            datas[MOBILE] = GetString(mobiles);
            datas[TEXT] = text;
            Post(URL, datas);
        }

        public static void SendAsync<T>(Action<T> callback, T state, string text, params string[] mobiles)
        {
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas[USER_ID_TAG] = USER_ID;
            datas[PASSWORD_TAG] = PASSWORD;
            datas[MOBILE] = GetString(mobiles);
            datas[TEXT] = text;
            PostAsync<T>(URL, datas, callback, state);
        }

        /// <summary>
        /// Carries everything the background delegate needs in one object, because the delegate
        /// takes a single argument.
        /// </summary>
        class ActionResult<T>
        {
            public string Url { get; set; }
            public Dictionary<string, string> Datas { get; set; }
            public Action<T> Action { get; set; }
            public T State { get; set; }
        }

        /// <summary>
        /// Joins the numbers with commas by putting a comma before each item and then removing the
        /// first character, so {"a","b"} becomes ",a,b" and then "a,b". A null or empty array gives
        /// an empty string.
        /// </summary>
        static string GetString(params string[] strs)
        {
            StringBuilder sb = new StringBuilder();
            if (strs != null)
            {
                foreach (string str in strs)
                {
                    sb.Append(",");
                    sb.Append(str);
                }
                if (sb.Length > 0)
                {
                    sb.Remove(0, 1);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the form body in the same way with ampersands, URL-encoding each key and value,
        /// so a text of "hi there" becomes "text=hi+there".
        /// </summary>
        static string GetString(Dictionary<string, string> datas)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var data in datas)
            {
                sb.Append("&");
                sb.Append(WebUtility.UrlEncode(data.Key));
                sb.Append("=");
                sb.Append(WebUtility.UrlEncode(data.Value));
            }
            if (sb.Length > 0)
            {
                sb.Remove(0, 1);
            }
            return sb.ToString();
        }

        static string Post(string url, Dictionary<string, string> datas)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] bs = Encoding.UTF8.GetBytes(GetString(datas));
            // The length is taken from the UTF-8 byte array, not from the string, because
            // non-ASCII characters take more than one byte. It is set before the request stream is
            // opened.
            request.ContentLength = bs.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bs, 0, bs.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }
        }

        static void PostAsync<T>(string url, Dictionary<string, string> datas, Action<T> callback, T state)
        {
            // The dictionary is copied into the ActionResult so that later changes to the caller's
            // dictionary do not reach the background post. The callback runs only after Post has
            // returned.
            new Action<ActionResult<T>>(ar =>
                {
                    Post(ar.Url, ar.Datas);
                    if (ar.Action != null)
                    {
                        ar.Action(ar.State);
                    }
                }).BeginInvoke(new ActionResult<T>
                {
                    Url = url,
                    Datas = new Dictionary<string, string>(datas),
                    Action = callback,
                    State = state
                }, null, null);
        }
	}
}
