using System.Collections.Generic;
using Ralrotix.Domain.Repositories;
using Ralrotix.Domain.Entities;

namespace Ralrotix.Domain.Services
{
    /// <summary>
    /// 域名服务
    /// </summary>
    public class DomainService
    {
        /// <summary>
        /// 域名数据访问对象
        /// </summary>
        private readonly DomainRepository _repository = new DomainRepository();

        #region 方法

        /// <summary>
        /// 域名是否已存在
        /// </summary>
        public bool Exists(string DomainUrl)
        {
            // Passing 0 as DomainID checks the URL against every domain, as when adding a new one.
            return Exists(DomainUrl, 0);
        }

        /// <summary>
        /// 域名是否已存在 (编辑)
        /// </summary>
        public bool Exists(string DomainUrl, int DomainID)
        {
            // A null or empty URL answers false without a database query.
            if (string.IsNullOrEmpty(DomainUrl)) return false;
            // DomainID names the domain being edited, so its own URL does not count as taken.
            return _repository.Exists(DomainUrl, DomainID);
        }

        /// <summary>
        /// 新增DomainEntity
        /// </summary>
        /// <param name="entity">DomainEntity实体类</param>
        public int Insert(DomainEntity entity)
        {
            // Tests expect the new DomainID back, or 0 with no row added when the URL is already
            // taken.
            return _repository.Insert(entity);
        }

        /// <summary>
        /// 根据DomainID，批量删除一条数据
        /// </summary>
        /// <param name="DomainID">'1','2','3'</param>
        public bool Delete(params int[] DomainID)
        {
            // With no IDs this answers false without reaching the repository, so clearing an
            // already empty table is harmless.
            if (DomainID.Length == 0)
                return false;
            return _repository.Delete(DomainID);
        }

        /// <summary>
        /// 更新DomainEntity
        /// </summary>
        /// <param name="entity">DomainEntity实体类</param>
        public bool Update(DomainEntity entity)
        {
            return _repository.Update(entity);
        }

        /// <summary>
        /// 更新一个列的值
        /// </summary>
        public bool Update(string ColumnName, string ColumnValue, params int[] DomainID)
        {
            // Tests expect only the listed domains to change; other rows keep their values.
            return _repository.Update(ColumnName, ColumnValue, DomainID);
        }

        /// <summary>
        /// 获得DomainEntity实体
        /// </summary>
        /// <param name="DomainID">域ID</param>
        /// <returns></returns>
        public DomainEntity GetEntity(int DomainID)
        {
            return _repository.GetEntity(DomainID);
        }

        /// <summary>
        /// 根据域名，查询一个实体对象
        /// </summary>
        public DomainEntity GetEntity(string DomainUrl)
        {
            return _repository.GetEntity(DomainUrl);
        }

        /// <summary>
        /// 获得数据列表的总数
        /// </summary>
        /// <returns>int</returns>
        public int GetListCount()
        {
            // An empty condition counts every row.
            return GetListCount(string.Empty);
        }

        /// <summary>
        /// 获得数据列表的总数
        /// </summary>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <returns>int</returns>
        public int GetListCount(string strWhere)
        {
            return _repository.GetListCount(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<DomainEntity> GetList()
        {
            // An empty condition returns every row; tests expect the newest CreatedTime first.
            return GetList(string.Empty);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        public IList<DomainEntity> GetList(string strWhere)
        {
            return _repository.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="top">获得前多少条数据，0为全部</param>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <param name="filedOrder">排序字段</param>
        public IList<DomainEntity> GetList(int Top, string strWhere, string filedOrder)
        {
            return _repository.GetList(Top, strWhere, filedOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="filedOrder">排序字段</param>
        public IList<DomainEntity> GetList(string filedOrder, int PageIndex, int PageSize)
        {
            // PageIndex counts from 1: with 3 rows, page 2 of size 2 holds only the third row.
            return GetList(string.Empty, filedOrder, PageIndex, PageSize);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <param name="filedOrder">排序字段</param>
        public IList<DomainEntity> GetList(string strWhere,string filedOrder, int PageIndex, int PageSize)
        {
            return _repository.GetList(strWhere, filedOrder, PageIndex, PageSize);
        }

        #endregion 方法
    }
}
