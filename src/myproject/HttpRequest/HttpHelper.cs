/*
 * Sends one HTTP request described by an HttpItem and returns the response body as text in
 * HttpResult.Html, never throwing. Methods other than GET and HEAD send Postdata as a UTF-8 form
 * body. Error-status responses are read like successful ones, and any other failure puts the
 * exception message in Html, so the result alone does not tell a body from an error.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
namespace HttpRequest
{
    /// <summary>
    /// Http请求帮助类：发出请求，返回结果，不抛出异常
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 按HttpItem发出请求；请求失败时Html为错误响应的内容或错误信息
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                // Upper-casing lets "get" pass the GET check below; a null Method throws here and
                // ends in the outer catch.
                request.Method = item.Method.ToUpper();
                //GET和HEAD不能带请求体
                if (request.Method != "GET" && request.Method != "HEAD")
                {
                    byte[] data = Encoding.UTF8.GetBytes(item.Postdata ?? "");
                    request.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength has to be set before GetRequestStream, because the body length
                    // is fixed once the stream is open.
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // A 4xx or 5xx status makes GetResponse throw with the response attached, so
                    // its body is still read; failures without a response, such as an unreachable
                    // host, fall to the outer catch.
                    response = (HttpWebResponse)ex.Response;
                }
                using (response)
                {
                    //未指定编码时按响应的charset解码，否则UTF-8
                    Encoding encoding = item.Encoding ?? (string.IsNullOrEmpty(response.CharacterSet) ? Encoding.UTF8 : Encoding.GetEncoding(response.CharacterSet));
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        result.Html = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            return result;
        }
    }

    /// <summary>
    /// Http请求参数
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }
        /// <summary>
        /// 返回数据的编码，为null时按响应的charset
        /// </summary>
        public Encoding Encoding { get; set; }
        public string Method { get; set; }
        /// <summary>
        /// Post的数据，表单编码
        /// </summary>
        public string Postdata { get; set; }
    }

    /// <summary>
    /// Http返回结果
    /// </summary>
    public class HttpResult
    {
        public string Html { get; set; }
    }
}
