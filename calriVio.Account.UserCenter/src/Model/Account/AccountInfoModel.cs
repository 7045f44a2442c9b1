using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace calriVio.Account.UserCenter.Model.Account
{
    /// <summary>
    /// Same shape as the error part of AccountInfoModel, holding only a message and the user.
    /// </summary>
    public class AccountErrorModel
    {
        public string message { get; set; }

        public User user { get; set; }
    }
    /// <summary>
    /// Only members marked DataMember are bound, under the names given there.
    /// </summary>
    [DataContract]
    public class AccountInfoModel
    {
        /// <summary>
        /// NonSerialized has no effect on a DataContract type; IsFreeTrial is set after parsing
        /// from the HTTP status, never from the response body.
        /// </summary>
        [NonSerialized]
        public Boolean IsFreeTrial;
        /// <summary>
        /// 绑定数量
        /// </summary>
        [DataMember(Name = "max_bind")]
        public string max_bind { get; set; }
        /// <summary>
        /// 已绑定数量
        /// </summary>              
        [DataMember(Name = "already_bind")]
        public string already_bind { get; set; }
        /// <summary>
        /// 免费试用 最大设备数量
        /// </summary>
        [DataMember(Name = "max_device")]
        public string max_device { get; set; }
        /// <summary>
        /// 试用已绑定数量
        /// </summary>
        [DataMember(Name = "already_used")]
        public string already_used { get; set; }
        /// <summary>
        /// 订阅有效期
        /// </summary>
        [DataMember(Name = "expiration_at")]
        public string expiration_at { get; set; }
        /// <summary>
        /// 绑定设备列表名称
        /// </summary>
        [DataMember(Name = "used_device")]
        public List<string> used_device { get; set; }

        /// <summary>
        /// user.token is the bearer token; LoginResult fills it in from the caller when the server
        /// leaves it empty.
        /// </summary>
        [DataMember(Name = "user")]
        public User user { get; set; }
        [DataMember(Name = "order")]
        public Order order { get; set; }

        [DataMember(Name = "message")]
        public string message { get; set; }

        /// <summary>
        /// errors.auth holds the server's list of authentication messages when sign-in is refused.
        /// </summary>
        [DataMember(Name = "errors")]
        public Errors errors { get; set; }
    }

    public class User
    {
        public string nickname { get; set; }
        public string firstname { get; set; }

        public string lastname { get; set; }

        public string lang { get; set; }

        public string avatar { get; set; }

        public string email { get; set; }

        public string phone { get; set; }

        public string country { get; set; }
        /// <summary>
        /// 州，省区域
        /// </summary>
        public string region { get; set; }
        public string city { get; set; }
        public string post { get; set; }

        public string created_at { get; set; }

        public string updated_at { get; set; }
        /// <summary>
        /// 用户唯一ID uid
        /// </summary>
        public string uid { get; set; }

        public string origin { get; set; }

        public int is_illegal_registration { get; set; }

        /// <summary>
        /// Numeric flags parsed as int, while is_free and the other flags below stay strings such
        /// as "0" or "1".
        /// </summary>
        public int is_probationary_period { get; set; }

        public string trial_expired { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int gender { get; set; }
        /// <summary>
        /// 行业
        /// </summary>
        public string industry { get; set; }
        /// <summary>
        /// 职位
        /// </summary>             
        public string position { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        public string birthday { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public string is_active { get; set; }
        /// <summary>
        /// 是否被禁用
        /// </summary>
        public string is_disable { get; set; }
        /// <summary>
        /// 是否设置密码
        /// </summary>
        public string is_password { get; set; }
        /// <summary>
        /// 是否免费，是一个0,1
        /// </summary>
        public string is_free { get; set; }
        /// <summary>
        /// 关联信息
        /// </summary>
        public List<Oauths> oauths { get; set; }
        public string token { get; set; }
    }

    public class Order
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// 产品币种
        /// </summary>
        public string F_Currency { get; set; }
        /// <summary>
        /// 退款时间
        /// </summary>
        public string refund_time { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        public DateTime created_at { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 服务
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string quantity { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public string total { get; set; }
        /// <summary>
        /// 来源id
        /// </summary>
        public string id_original { get; set; }
        /// <summary>
        /// 订单id
        /// </summary>
        public string orderid { get; set; }
    }

    public class Oauths
    {
        /// <summary>
        /// 来源id
        /// </summary>
        public string oauth_id { get; set; }
        /// <summary>
        /// 服务
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime created_at { get; set; }
        /// <summary>
        /// 增改时间
        /// </summary>
        public DateTime updated_at { get; set; }
        public string avatar { get; set; }
    }

    public class Errors
    {
        public List<string> auth { get; set; }
    }

    /// <summary>
    /// Used both as the request body and as the response: the shop URL goes out and the auto-login
    /// URL comes back in the same field.
    /// </summary>
    class AutoLoginModel
    {
        public string url { get; set; }
    }
}
