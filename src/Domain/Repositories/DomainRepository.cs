/*
 * Reads and writes the domain_domains table for DomainEntity and exposes the calls that
 * DomainService forwards to. Each method builds MySQL text in a StringBuilder and runs it through
 * MySQLPlus: ExecuteScalar for counts and the new key, ExecuteNonQuery for writes, and
 * ExecuteReader, inside using, for rows. Single values travel as named ?parameters. ID lists, the
 * column name, where clauses and order text are written into the statement text itself, so callers
 * pass SQL fragments. Every reader maps null columns the same way: 0, an empty string, or the
 * current time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralrotix.Utility;
using MySql.Data.MySqlClient;
using Ralrotix.Domain.Entities;

namespace Ralrotix.Domain.Repositories
{
    /// <summary>
    /// 数据访问接口：域名
    /// </summary>
    internal sealed class DomainRepository
    {

        /// <summary>
        /// 域名 是否已注册
        /// </summary>
        /// <param name="DomainUrl">域名</param>
        /// <param name="DomainID">域ID</param>
        internal bool Exists(string DomainUrl, int DomainID)
        {
            // Counts rows with this URL but a different ID. Passing the row's own ID while editing
            // ignores that row. Passing 0, as DomainService.Exists(url) does, checks the whole
            // table. Example: if only row 5 holds the URL, (url, 5) counts 0 and returns false,
            // and (url, 0) counts 1 and returns true.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT");
            mySql.Append("     COUNT(1)");
            mySql.Append(" FROM");
            mySql.Append("     domain_domains");
            mySql.Append(" WHERE");
            mySql.Append("     DomainUrl = ?DomainUrl");
            mySql.Append("     AND DomainID <> ?DomainID");

            MySqlParameter[] parameters = new MySqlParameter[] {
					new MySqlParameter("?DomainUrl",MySqlDbType.VarChar,128),
                    new MySqlParameter("?DomainID",MySqlDbType.Int32)
					};
            parameters[0].Value = DomainUrl;
            parameters[1].Value = DomainID;

            // COUNT always yields one row, so the scalar is present; it is turned into text and
            // parsed back to an int.
            return int.Parse(MySQLPlus.ExecuteScalar(mySql, parameters).ToString()) > 0;
        }


        /// <summary>
        /// 添加实体数据
        /// </summary>
        /// <param name="entity">DomainEntity实体</param>
        /// <returns>返回本次添加的主键标识DomainID</returns>
        internal int Insert(DomainEntity entity)
        {
            // The insert-select copies the parameters from DUAL only when no row has the URL yet,
            // so a duplicate URL inserts nothing instead of failing.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" INSERT INTO domain_domains(");
            mySql.Append(" DomainUrl, CreatedTime");
            mySql.Append(" ) SELECT");
            mySql.Append(" ?DomainUrl,?CreatedTime");
            mySql.Append(" FROM DUAL");
            mySql.Append(" WHERE NOT EXISTS (");
            mySql.Append(" SELECT *");
            mySql.Append(" FROM domain_domains");
            mySql.Append(" WHERE DomainUrl = ?DomainUrl");
            mySql.Append(" );");
            // This SELECT must run in the same command as the INSERT, because ROW_COUNT() and
            // LAST_INSERT_ID() describe the previous statement on the connection. The result is
            // the new DomainID, or 0 when the URL already existed.
            mySql.Append(" SELECT IF(ROW_COUNT() > 0, LAST_INSERT_ID(), 0);");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("?DomainUrl", MySqlDbType.VarChar,128),
                    new MySqlParameter("?CreatedTime", MySqlDbType.DateTime)
                    };

            // DomainID is not sent; the key comes from the database and is read back through
            // LAST_INSERT_ID().
            parameters[0].Value = entity.DomainUrl;
            parameters[1].Value = entity.CreatedTime;

            return int.Parse(MySQLPlus.ExecuteScalar(mySql, parameters).ToString());
        }


        /// <summary>
        /// 根据DomainID，删除一条数据
        /// </summary>
        /// <param name="DomainID">'1','2','3'</param>
        internal bool Delete(params int[] DomainID)
        {
            // Builds the IN list from the IDs, for example [4, 7] gives "(4,7)". Only digits and
            // minus signs reach the SQL, because each value is formatted from an int. An empty
            // array gives "()", so callers pass at least one ID; DomainService.Delete returns
            // false before calling with an empty array.
            StringBuilder idList = new StringBuilder("(");
            foreach (int id in DomainID)
                idList.AppendFormat("{0},", id.ToString());
            // This drops the trailing comma, but only when at least one ID was appended.
            if (idList.Length > 1) idList.Length -= 1;
            idList.Append(")");

            StringBuilder mySql = new StringBuilder();
            mySql.Append(" DELETE FROM domain_domains");
            mySql.AppendFormat(" WHERE DomainID IN {0}", idList.ToString());

            // The result is true when at least one row went; IDs with no matching row are not
            // reported.
            return MySQLPlus.ExecuteNonQuery(mySql) > 0;
        }

        /// <summary>
        /// 根据实体，更新一条数据
        /// </summary>
        /// <param name="entity">DomainEntity实体类</param>
        internal bool Update(DomainEntity entity)
        {
            // Overwrites both URL and time on the row with entity.DomainID and returns false when
            // no row has that key. It does not run the Exists check, so the caller must do that.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" UPDATE domain_domains SET ");
            mySql.Append(" DomainUrl = ?DomainUrl,");
            mySql.Append(" CreatedTime = ?CreatedTime");
            mySql.Append(" WHERE DomainID = ?DomainID ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("?DomainID",MySqlDbType.Int32),
					new MySqlParameter("?DomainUrl",MySqlDbType.VarChar,128),
					new MySqlParameter("?CreatedTime", MySqlDbType.DateTime)
                    };
            parameters[0].Value = entity.DomainID;
            parameters[1].Value = entity.DomainUrl;
            parameters[2].Value = entity.CreatedTime;

            return MySQLPlus.ExecuteNonQuery(mySql, parameters) > 0;
        }

        /// <summary>
        /// 更新一个列的值
        /// </summary>
        public bool Update(string ColumnName, string ColumnValue, params int[] DomainID)
        {
            // Same IN-list construction as Delete. DomainService forwards to this overload without
            // checking for an empty array.
            StringBuilder idList = new StringBuilder("(");
            foreach (int id in DomainID)
                idList.AppendFormat("{0},", id.ToString());
            if (idList.Length > 1) idList.Length -= 1;
            idList.Append(")");

            StringBuilder mySql = new StringBuilder();
            mySql.Append(" UPDATE domain_domains SET ");
            // Wrapping the column name in backticks and doubling any backtick inside it keeps the
            // name read as one identifier. For example, a`b becomes `a``b`.
            mySql.AppendFormat(" `{0}` = ?ColumnValue", ColumnName.Replace("`", "``"));
            mySql.AppendFormat(" WHERE DomainID IN {0}", idList.ToString());

            // Only the new value is bound as a parameter, built by MySQLPlus.ValueParameter. The
            // result is true when any listed row was updated.
            return MySQLPlus.ExecuteNonQuery(mySql, MySQLPlus.ValueParameter("?ColumnValue", ColumnValue)) > 0;
        }

        /// <summary>
        /// 根据DomainID获得实体对象
        /// </summary>
        internal DomainEntity GetEntity(int DomainID)
        {
            // Looks up one row by key and returns null when there is none.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT");
            mySql.Append("     DomainID, DomainUrl, CreatedTime");
            mySql.Append(" FROM domain_domains ");
            mySql.Append(" WHERE DomainID = ?DomainID");

            MySqlParameter[] parameters = new MySqlParameter[] {
					new MySqlParameter("?DomainID", MySqlDbType.Int32)
					};
            parameters[0].Value = DomainID;

            DomainEntity entity = null;
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(mySql, parameters))
            {
                if (reader.Read())
                {
                    entity = new DomainEntity();
                    // A null key becomes 0, a null URL becomes empty, and a null CreatedTime
                    // becomes the moment of reading. Every reader below repeats this mapping.
                    entity.DomainID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    entity.DomainUrl = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    entity.CreatedTime = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
                }
            }
            return entity;
        }


        /// <summary>
        /// Same as the ID lookup but matches on URL. Only the first row read is returned; Insert's
        /// NOT EXISTS guard keeps URLs unique among the rows it adds.
        /// </summary>
        internal DomainEntity GetEntity(string DomainUrl)
        {
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT");
            mySql.Append("     DomainID, DomainUrl, CreatedTime");
            mySql.Append(" FROM domain_domains ");
            mySql.Append(" WHERE DomainUrl = ?DomainUrl");

            MySqlParameter[] parameters = new MySqlParameter[] {
					new MySqlParameter("?DomainUrl",MySqlDbType.VarChar,255)
					};
            parameters[0].Value = DomainUrl;

            DomainEntity entity = null;
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(mySql, parameters))
            {
                if (reader.Read())
                {
                    entity = new DomainEntity();
                    entity.DomainID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    entity.DomainUrl = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    entity.CreatedTime = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
                }
            }
            return entity;
        }


        /// <summary>
        /// 获得数据列表的总数
        /// </summary>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <returns>int</returns>
        internal int GetListCount(string strWhere)
        {
            // strWhere is written after WHERE exactly as given. Null or empty counts the whole
            // table.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT");
            mySql.Append("     Count(*)");
            mySql.Append(" FROM");
            mySql.Append("     domain_domains");
            if (!string.IsNullOrEmpty(strWhere))
            {
                mySql.Append(" WHERE " + strWhere);
            }

            return int.Parse(MySQLPlus.ExecuteScalar(mySql).ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        internal IList<DomainEntity> GetList(string strWhere)
        {
            // Trim is called on strWhere, so null is not accepted here; DomainService.GetList()
            // passes string.Empty. Text that is only whitespace means no filter.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT");
            mySql.Append("     DomainID, DomainUrl, CreatedTime");
            mySql.Append(" FROM");
            mySql.Append("     domain_domains");
            if (strWhere.Trim() != "")
            {
                mySql.Append(" WHERE " + strWhere);
            }
            // The newest rows come first.
            mySql.Append(" ORDER BY CreatedTime DESC");

            List<DomainEntity> entities = new List<DomainEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(mySql))
            {
                while (reader.Read())
                {
                    DomainEntity entity = new DomainEntity();
                    entity.DomainID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    entity.DomainUrl = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    entity.CreatedTime = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
                    
                    entities.Add(entity);
                }
            }
            return entities;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="Top">获得前多少条数据，0为全部</param>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <param name="filedOrder">排序字段</param>
        internal IList<DomainEntity> GetList(int Top, string strWhere, string filedOrder)
        {
            // filedOrder is written after ORDER BY as given, and null or empty falls back to
            // newest first. strWhere must not be null, because of Trim.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT ");
            mySql.Append("     DomainID, DomainUrl, CreatedTime");
            mySql.Append(" FROM domain_domains ");
            if (strWhere.Trim() != "")
            {
                mySql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(filedOrder))
            {
                mySql.Append(" ORDER BY " + filedOrder);
            }
            else
            {
                mySql.Append(" ORDER BY CreatedTime DESC");
            }
            // LIMIT is added only for a positive Top, for example Top = 10 gives LIMIT 0,10. Zero
            // or a negative value returns every matching row.
            if (Top > 0)
            {
                mySql.AppendFormat("   LIMIT 0,{0}", Top);
            }

            List<DomainEntity> entities = new List<DomainEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(mySql))
            {
                while (reader.Read())
                {
                    DomainEntity entity = new DomainEntity();
                    entity.DomainID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    entity.DomainUrl = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    entity.CreatedTime = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
                    
                    entities.Add(entity);
                }
            }
            return entities;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="strWhere">查询条件，不包含Where关键字</param>
        /// <param name="filedOrder">排序字段</param>
        internal IList<DomainEntity> GetList(string strWhere, string filedOrder, int PageIndex, int PageSize)
        {
            // Paged variant. Here a null or empty strWhere both mean no filter, because it uses
            // IsNullOrEmpty instead of Trim.
            StringBuilder mySql = new StringBuilder();
            mySql.Append(" SELECT");
            mySql.Append("     DomainID, DomainUrl, CreatedTime");
            mySql.Append(" FROM");
            mySql.Append("     domain_domains ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                mySql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(filedOrder))
            {
                mySql.Append(" ORDER BY " + filedOrder);
            }
            else
            {
                mySql.Append(" ORDER BY CreatedTime DESC");
            }
            // PageIndex counts from 1, and the offset is (PageIndex − 1) × PageSize. For example,
            // page 3 of 20 gives LIMIT 40,20. If either value is 0, no LIMIT is added and all rows
            // are returned.
            if (PageIndex != 0 && PageSize != 0)
            {
                mySql.AppendFormat("   LIMIT {0},{1}", (PageIndex - 1) * PageSize, PageSize);
            }

            // Entities are added in the order the query returns them, so the list keeps the ORDER
            // BY chosen above.
            List<DomainEntity> entities = new List<DomainEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(mySql))
            {
                while (reader.Read())
                {
                    DomainEntity entity = new DomainEntity();
                    entity.DomainID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    entity.DomainUrl = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    entity.CreatedTime = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
                    
                    entities.Add(entity);
                }
            }
            return entities;
        }
    }
}
