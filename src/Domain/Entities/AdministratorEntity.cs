/*
 * A serializable data holder for one administrator record: each public property reads and writes
 * its own private field, with no validation or logic in between. AdministratorRepository copies
 * database columns into these properties and back, so every field it maps must keep a matching
 * column. The Display attributes supply the labels that data-annotation aware forms and views
 * show. createPersistentCookie, OldPassword and PasswordConfirm are never read or written by the
 * repository's queries, so they only live on the object.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Ralrotix.Domain.Entities
{
    /// <summary>
    /// Marks the class for runtime serialization; every backing field is a primitive, string or
    /// DateTime, so no field blocks it.
    /// </summary>
    [Serializable]
    public class AdministratorEntity
    {
        #region 属性

        /// <summary>
        /// 用户编号
        /// </summary>
        [Display(Name = "用户编号")]
        public int AdministratorID
        {
            // Insert never writes this value; the database assigns the id and Insert returns it
            // without storing it back here.
            get { return _AdministratorID; }
            set { _AdministratorID = value; }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        [Display(Name = "邮箱")]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        [Display(Name = "密码")]
        public string Password
        {
            // Insert and Update write this value unchanged into a VarChar(128) parameter, and the
            // read methods fill it straight from the stored column.
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// 记住我的登陆状态
        /// </summary>
        [Display(Name = "记住我的登陆状态")]
        public bool createPersistentCookie
        {
            // No repository query touches this flag, so it is lost when the entity is saved and
            // reloaded.
            get { return _createPersistentCookie; }
            set { _createPersistentCookie = value; }
        }

        /// <summary>
        /// 当前密码
        /// </summary>
        [Display(Name = "当前密码")]
        public string OldPassword
        {
            // Not a stored column; whatever is set here stays on this instance only.
            get { return _OldPassword; }
            set { _OldPassword = value; }
        }

        /// <summary>
        /// 确认密码
        /// </summary>
        [Display(Name = "确认密码")]
        public string PasswordConfirm
        {
            // Not a stored column; nothing in the repository compares it with Password.
            get { return _PasswordConfirm; }
            set { _PasswordConfirm = value; }
        }

        /// <summary>
        /// 密码问题
        /// </summary>
        [Display(Name = "密码问题")]
        public string PasswordQuestion
        {
            get { return _PasswordQuestion; }
            set { _PasswordQuestion = value; }
        }

        /// <summary>
        /// 密码答案
        /// </summary>
        [Display(Name = "密码答案")]
        public string PasswordAnswer
        {
            get { return _PasswordAnswer; }
            set { _PasswordAnswer = value; }
        }

        /// <summary>
        /// 真实姓名
        /// </summary>
        [Display(Name = "真实姓名")]
        public string RealName
        {
            get { return _RealName; }
            set { _RealName = value; }
        }

        /// <summary>
        /// 是否锁定
        /// </summary>
        [Display(Name = "是否锁定")]
        public bool isLock
        {
            // A NULL column is read back as false, so an unset lock state looks unlocked.
            get { return _isLock; }
            set { _isLock = value; }
        }

        /// <summary>
        /// 验证通过
        /// </summary>
        [Display(Name = "验证通过")]
        public bool isVerify
        {
            get { return _isVerify; }
            set { _isVerify = value; }
        }

        /// <summary>
        /// 注册时间
        /// </summary>
        [Display(Name = "注册时间")]
        public System.DateTime CreatedTime
        {
            // When this column is NULL in the database, the read methods fill it with
            // DateTime.Now, so a missing time looks like the moment of reading.
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        [Display(Name = "最后登录时间")]
        public System.DateTime LastLoginTime
        {
            get { return _LastLoginTime; }
            set { _LastLoginTime = value; }
        }

        /// <summary>
        /// 最后活动时间
        /// </summary>
        [Display(Name = "最后活动时间")]
        public System.DateTime LastActivityTime
        {
            get { return _LastActivityTime; }
            set { _LastActivityTime = value; }
        }

        #endregion 属性

        #region 私有变量
        /// <summary>
        /// Until set, these keep CLR defaults: 0, null strings, false and DateTime.MinValue, and
        /// Update writes such defaults as they stand.
        /// </summary>
        private System.Int32 _AdministratorID;
        private System.String _Email;
        private System.String _Password;
        private System.Boolean _createPersistentCookie;
        private System.String _OldPassword;
        private System.String _PasswordConfirm;
        private System.String _PasswordQuestion;
        private System.String _PasswordAnswer;
        private System.String _RealName;
        private System.Boolean _isLock;
        private System.Boolean _isVerify;
        private System.DateTime _CreatedTime;
        private System.DateTime _LastLoginTime;
        private System.DateTime _LastActivityTime;
        #endregion 私有变量
    }
}
