using System.Collections.Generic;
using Ralrotix.Domain.Repositories;
using Ralrotix.Domain.Entities;
using System.Data;

namespace Ralrotix.Domain.Services
{
    /// <summary>
    /// 会员管理员服务
    /// </summary>
    public class AdministratorService
    {
        /// <summary>
        /// 会员管理员数据访问对象
        /// </summary>
        private readonly AdministratorRepository _repository = new AdministratorRepository();

        #region 方法

        /// <summary>
        /// 会员管理员是否已存在
        /// </summary>
        public bool Exists(string Email)
        {
            // A null or empty email answers false without a database query.
            if (string.IsNullOrEmpty(Email)) return false;
            return _repository.Exists(Email);
        }

        /// <summary>
        /// 新增AdministratorEntity
        /// </summary>
        /// <param name="entity">AdministratorEntity实体类</param>
        public int Insert(AdministratorEntity entity)
        {
            // Tests expect the new AdministratorID back, or 0 with no row added when the email is
            // already taken.
            return _repository.Insert(entity);
        }

        /// <summary>
        /// 根据UserID，批量删除一条数据
        /// </summary>
        /// <param name="UserID">'1','2','3'</param>
        public bool Delete(params int[] UserID)
        {
            // With no IDs this answers false without reaching the repository, so clearing an
            // already empty table is harmless.
            if (UserID.Length == 0)
                return false;
            return _repository.Delete(UserID);
        }

        /// <summary>
        /// 更新AdministratorEntity
        /// </summary>
        /// <param name="entity">AdministratorEntity实体类</param>
        public bool Update(AdministratorEntity entity)
        {
            return _repository.Update(entity);
        }

        /// <summary>
        /// 更新一个列的值
        /// </summary>
        public bool Update(string ColumnName, string ColumnValue, params int[] UserID)
        {
            // Tests expect only the listed administrators to change, and a value with an
            // apostrophe such as O'Brien to be stored as given.
            return _repository.Update(ColumnName, ColumnValue, UserID);
        }

        /// <summary>
        /// 获得AdministratorEntity实体
        /// </summary>
        /// <param name="UserID">管理员ID</param>
        /// <returns></returns>
        public AdministratorEntity GetEntity(int UserID)
        {
            return _repository.GetEntity(UserID);
        }

        /// <summary>
        /// 根据用户的Email地址，查询一个实体对象
        /// </summary>
        public AdministratorEntity GetEntity(string Email)
        {
            return _repository.GetEntity(Email);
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
        public IList<AdministratorEntity> GetList()
        {
            // An empty condition returns every row; tests expect the newest CreatedTime first.
            return GetList(string.Empty);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        public IList<AdministratorEntity> GetList(string strWhere)
        {
            return _repository.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="top">获得前多少条数据，0为全部</param>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <param name="filedOrder">排序字段</param>
        public IList<AdministratorEntity> GetList(int Top, string strWhere, string filedOrder)
        {
            // Top 0 returns every matching row, and tests pass an empty order to fall back on the
            // default order.
            return _repository.GetList(Top, strWhere, filedOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="filedOrder">排序字段</param>
        public IList<AdministratorEntity> GetList(string filedOrder, int PageIndex, int PageSize)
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
        public IList<AdministratorEntity> GetList(string strWhere,string filedOrder, int PageIndex, int PageSize)
        {
            return _repository.GetList(strWhere, filedOrder, PageIndex, PageSize);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable()
        {
            // Tests expect Chinese column headings and no password column.
            return _repository.GetDataTable();
        }

        #endregion 方法
    }
}
