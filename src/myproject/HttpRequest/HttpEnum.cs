using System;
namespace HttpRequest
{
    /// <summary>
    /// 返回结果类型
    /// </summary>
    public enum ResultType
    {
        //按字符串返回
        String,
        //按字节流形式返回
        Byte
    }

    /// <summary>
    /// 按类型返回cookie
    /// </summary>
    public enum ResultCookieType
    {
        String,
        CookieCollection,
    }
    /// <summary>
    /// Post的数据格式默认为string
    /// </summary>
    public enum PostDataType
    {
        /// <summary>
        /// String is listed first, so it is the default value (0) of PostDataType.
        /// </summary>
        String,
        Byte,
        FilePath
    }
}
