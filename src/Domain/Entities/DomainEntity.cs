/*
 * Holds one domain record as a plain serializable object: an integer key, a URL string and a
 * creation time. Each value sits behind a property backed by a private field, and the Display
 * attributes supply the labels for these values.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Ralrotix.Domain.Entities
{
    [Serializable]
    public class DomainEntity
    {
        #region 属性

        /// <summary>
        /// 域编号
        /// </summary>
        [Display(Name = "域编号")]
        public int DomainID
        {
            get { return _DomainID; }
            set { _DomainID = value; }
        }

        /// <summary>
        /// 网站地址
        /// </summary>
        [Display(Name = "网站地址")]
        public string DomainUrl
        {
            get { return _DomainUrl; }
            set { _DomainUrl = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        [Display(Name = "添加时间")]
        public System.DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }
        
        #endregion 属性

        #region 私有变量
        /// <summary>
        /// These start as 0, null and DateTime.MinValue until set; the repository readers assign
        /// all three whenever they load a row.
        /// </summary>
        private System.Int32 _DomainID;
        private System.String _DomainUrl;
        private System.DateTime _CreatedTime;
        #endregion 私有变量
    }
}
