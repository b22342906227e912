/*
 * Wraps WeChat OAuth web calls, made through RestClient promises, that exchange a login code for a
 * token, refresh that token and fetch the user's profile. A successful token response is parsed
 * with LitJson into a WXToken and handed to the caller's callback. A successful profile response
 * is written into the head image URL and nickname fields of CreditLocalData.data. Failures (a
 * non-200 status, a non-empty Error or a rejected promise) are only logged, so callbacks are not
 * invoked in those cases. A separate parameterless GetUserInfo reads a WXUserInfo stored as JSON
 * under the persistent data path.
 */
using Proyecto26;
using RSG;
using System.IO;
using Ixberex;
using UnityEngine;
using LitJson;

// 为了获得用户的头像和昵称
public class CreditWechatInfo
{
    /// <summary>
    /// Only read by the parameterless GetUserInfo; none of the calls here write this file.
    /// </summary>
    public static string userInfoPath { get { return FilePath.persistentDataPath + "/userinfo"; } }

    /// <summary>
    /// The code from the login step is exchanged for a token; callback runs only when the status is
    /// 200, Error is empty and parsing yields a non-null token, and a null callback is skipped.
    /// </summary>
    public static void RequestAccessToken(string code, string appid, string secret,System.Action<WXToken> callback)
    {
        
        string uri = string.Format("https://api.weixin.qq.com/sns/oauth2/access_token?appid={0}&secret={1}&code={2}&grant_type=authorization_code", appid, secret, code);
        var request = new RequestHelper
        {
            Uri = uri,
            Method = "GET",
            Timeout = 10,
            ContentType="application/json"
        };

        IPromise<ResponseHelper> promise = RestClient.Request(request);

        promise.Then(response =>
        {
            if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
            {
                //{"access_token":"ACCESS_TOKEN","expires_in":7200,"refresh_token":"REFRESH_TOKEN","openid":"OPENID","scope":"SCOPE","unionid":"o6_bmasdasdsad6_2sgVt7hMZOPfL"}                
                WXToken token = JsonMapper.ToObject<WXToken>(response.Text);
                if(token != null && callback!=null)
                {
                    callback(token);
                }
            }
            else
            {
                Debug.LogError(response.StatusCode + " >>> " + response.Error);
            }
        }, (reject) =>
        {
            Debug.LogError(reject.Message);
        }).Catch(e => Debug.LogError(e));
    }

    //{"openid":"OPENID","nickname":"NICKNAME","sex":1,"province":"PROVINCE",
    //"city":"CITY","country":"COUNTRY","headimgurl":"https://thirdwx.qlogo.cn/mmopen/g3MonUZtNHkdmzicIlibx6iaFqAc56vxLSUfpb6n5WKSYVY0ChQKkiaJSgQ1dZuTOgvLLrhJbERQQ4eMsv84eavHiaiceqxibJxCfHe/46",
    //"privilege":["PRIVILEGE1","PRIVILEGE2"],"unionid": " o6_bmasdasdsad6_2sgVt7hMZOPfL"}
    public static void GetUserInfo(string access_token, string openid)
    {
        // Takes the access_token and openid from a WXToken; nothing is returned, and the profile
        // is stored only through ProcessUserInfo.
        string uri = string.Format("https://api.weixin.qq.com/sns/userinfo?access_token={0}&openid={1}", access_token, openid);
        var request = new RequestHelper
        {
            Uri = uri,
            Method = "GET",
            Timeout = 10,
            ContentType = "application/json"
        };

        IPromise<ResponseHelper> promise = RestClient.Request(request);

        promise.Then(response =>
        {
            if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
            {
                //process user info
                ProcessUserInfo(response.Text);
            }
            else
            {
                Debug.LogError(response.StatusCode + " >>> " + response.Error);
            }
        }, (reject) =>
        {
            Debug.LogError(reject.Message);
        });
    }
    /// <summary>
    /// Overwrites headImgurl and wxnickname in CreditLocalData.data with the parsed values; it does
    /// not write the userinfo file.
    /// </summary>
    public static void ProcessUserInfo(string json)
    {
        WXUserInfo info = JsonMapper.ToObject<WXUserInfo>(json);

        CreditLocalData.data.headImgurl = info.headimgurl;
        CreditLocalData.data.wxnickname = info.nickname;

        Debug.Log("nickname = " + info.nickname + ":::" + CreditLocalData.data.wxnickname);
    }

    /// <summary>
    /// Returns null when the file is missing, so callers must check before reading fields.
    /// </summary>
    public static WXUserInfo GetUserInfo()
    {
        if (!File.Exists(userInfoPath))
        {
            Debug.Log("File not exist");
            return null;
        }

        return SerializeHelper.DeserializeJsonRelativePath<WXUserInfo>(userInfoPath);
    }


    /// <summary>
    /// Unlike RequestAccessToken, callback receives the raw response text, so parsing is left to
    /// the caller; callback must be non-null because it is invoked directly.
    /// </summary>
    public static void RefreshAccessToken(string appid,string refresh_token, System.Action<string> callback)
    {
        //https://api.weixin.qq.com/sns/oauth2/refresh_token?appid=APPID&grant_type=refresh_token&refresh_token=REFRESH_TOKEN
        string uri = string.Format("https://api.weixin.qq.com/sns/oauth2/refresh_token?appid={0}&grant_type=refresh_token&refresh_token={1}", appid, refresh_token);
        var request = new RequestHelper
        {
            Uri = uri,
            Method = "GET",
            Timeout = 10,
            ContentType = "application/json"
        };

        IPromise<ResponseHelper> promise = RestClient.Request(request);

        promise.Then(response =>
        {
            if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
            {
                //{"access_token":"ACCESS_TOKEN","expires_in":7200,"refresh_token":"REFRESH_TOKEN","openid":"OPENID","scope":"SCOPE"}                
                callback(response.Text);                
            }
            else
            {
                Debug.LogError(response.StatusCode + " >>> " + response.Error);
            }
        }, (reject) =>
        {
            Debug.LogError(reject.Message);
        });
    }
}

/// <summary>
/// Field names match the JSON keys of the profile response so JsonMapper.ToObject can fill them by
/// name.
/// </summary>
public class WXUserInfo
{
    public string openid;
    public string nickname;
    public int sex;
    public string province;
    public string city;
    public string country;
    public string headimgurl;
    public string[] privilege;
    public string unionid;
}

//{"access_token":"ACCESS_TOKEN","expires_in":7200,"refresh_token":"REFRESH_TOKEN","openid":"OPENID","scope":"SCOPE","unionid":"o6_bmasdasdsad6_2sgVt7hMZOPfL"}
public class WXToken
{
    public string access_token;
    /// <summary>
    /// Token lifetime in seconds, as returned by the server.
    /// </summary>
    public int expires_in;
    /// <summary>
    /// The value RefreshAccessToken takes to get a new access_token without a new login code.
    /// </summary>
    public string refresh_token;
    public string openid;
    public string scope;
    public string unionid;
}

//{"access_token":"ACCESS_TOKEN","expires_in":7200,"refresh_token":"REFRESH_TOKEN","openid":"OPENID","scope":"SCOPE"}
public class WXRefreshToken
{
    /// <summary>
    /// Same fields as WXToken without unionid, matching the shape of the refresh response.
    /// </summary>
    public string access_token;
    public int expires_in;
    public string refresh_token;
    public string openid;
    public string scope;
}
