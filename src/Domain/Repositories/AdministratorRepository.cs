/*
 * Reads and writes rows of the MySQL table administrator_administrators. Each method builds its
 * SQL text in a StringBuilder, binds values as MySqlParameter objects where it uses them, and runs
 * it through a MySQLPlus helper: ExecuteScalar, ExecuteNonQuery, ExecuteReader or
 * ExecuteDataTable. The read methods select the same eleven columns in a fixed order and map them
 * by ordinal onto AdministratorEntity, turning NULL into an empty string, 0, false or
 * DateTime.Now. The class holds no fields, so calls share no state and may come in any order;
 * where-clauses, order clauses and id lists from callers go into the SQL text as given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using MySql.Data.MySqlClient;
using Ralrotix.Utility;
using Ralrotix.Domain.Entities;

namespace Ralrotix.Domain.Repositories
{
    /// <summary>
    /// Stateless: with no fields, every method opens its own command through MySQLPlus.
    /// </summary>
    internal sealed class AdministratorRepository
    {
        #region 实现Basic Exists方法

        /// <summary>
        /// Counts rows with this exact email and reports whether there is at least one.
        /// </summary>
        internal bool Exists(string Email)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT");
            strSql.Append("     COUNT(1)");
            strSql.Append(" FROM");
            strSql.Append("     administrator_administrators");
            strSql.Append(" WHERE");
            strSql.Append("     Email = ?Email");

            // Sized to VarChar 128, the same size Insert uses for Email.
            MySqlParameter[] param = 
			{
					new MySqlParameter("?Email", MySqlDbType.VarChar,128)};

            param[0].Value = Email;

            // COUNT always yields one row, so the scalar is parsed from its text form; for example
            // a count of 2 gives "2", then 2 > 0, then true.
            return int.Parse(MySQLPlus.ExecuteScalar(strSql, param).ToString()) > 0;
        }
        #endregion

        #region 实现Basic Insert方法

        /// <summary>
        /// 实现 添加 方法
        /// </summary>
        internal int Insert(AdministratorEntity entity)
        {
            // Adds a row only when no row has the same email, and returns the new id or 0 when the
            // email is taken.
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" INSERT INTO administrator_administrators(");
            strSql.Append(" Email, Password, PasswordQuestion, PasswordAnswer, RealName, isLock, isVerify, CreatedTime, LastLoginTime, LastActivityTime");
            strSql.Append(" ) SELECT");
            strSql.Append(" ?Email,?Password,?PasswordQuestion,?PasswordAnswer, ?RealName, ?isLock,?isVerify,?CreatedTime,?LastLoginTime,?LastActivityTime");
            strSql.Append(" FROM DUAL");
            // The SELECT ... FROM DUAL produces one row only if NOT EXISTS holds, so a duplicate
            // email makes the INSERT affect zero rows instead of raising an error.
            strSql.Append(" WHERE NOT EXISTS (");
            strSql.Append(" SELECT *");
            strSql.Append(" FROM administrator_administrators");
            strSql.Append(" WHERE Email = ?Email");
            strSql.Append(" );");
            // Runs in the same command as the INSERT, so ROW_COUNT and LAST_INSERT_ID refer to it:
            // if a row went in with id 42 this returns 42, and if the email was already present
            // ROW_COUNT is 0 and this returns 0.
            strSql.Append(" SELECT IF(ROW_COUNT() > 0, LAST_INSERT_ID(), 0);");

            MySqlParameter[] param = 
			{
					new MySqlParameter("?Email", MySqlDbType.VarChar,128),
					new MySqlParameter("?Password", MySqlDbType.VarChar,128),
					new MySqlParameter("?PasswordQuestion", MySqlDbType.VarChar,256),
					new MySqlParameter("?PasswordAnswer", MySqlDbType.VarChar,256),
					new MySqlParameter("?RealName", MySqlDbType.VarChar,256),
					new MySqlParameter("?isLock", MySqlDbType.Bit),
					new MySqlParameter("?isVerify", MySqlDbType.Bit),
					new MySqlParameter("?CreatedTime", MySqlDbType.DateTime),
					new MySqlParameter("?LastLoginTime", MySqlDbType.DateTime),
					new MySqlParameter("?LastActivityTime", MySqlDbType.DateTime)};
            // No id parameter is bound; the id column is left to the database, and LAST_INSERT_ID
            // reports the value it assigned.
            param[0].Value = entity.Email;
            param[1].Value = entity.Password;
            param[2].Value = entity.PasswordQuestion;
            param[3].Value = entity.PasswordAnswer;
            param[4].Value = entity.RealName;
            param[5].Value = entity.isLock;
            param[6].Value = entity.isVerify;
            param[7].Value = entity.CreatedTime;
            param[8].Value = entity.LastLoginTime;
            param[9].Value = entity.LastActivityTime;
            // The entity is not given the new id; callers must take it from this return value and
            // treat 0 as a duplicate email.
            return int.Parse(MySQLPlus.ExecuteScalar(strSql, param).ToString());
        }
        #endregion

        #region 实现Basic Delete方法

        /// <summary>
        /// 实现 根据主键删除一行数据
        /// </summary>
        internal bool Delete(params int[] AdministratorID)
        {
            // Builds the IN list as text: ids 5 and 9 give "(5,9," and, after the trailing comma
            // is cut, "(5,9)".
            StringBuilder idList = new StringBuilder("(");
            foreach (int id in AdministratorID)
                idList.AppendFormat("{0},", id.ToString());
            // The length check keeps a lone "(" when no ids were passed; the result "()" is not
            // valid MySQL, so at least one id is needed.
            if (idList.Length > 1) idList.Length -= 1;
            idList.Append(")");

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" DELETE FROM administrator_administrators");
            strSql.AppendFormat(" WHERE AdministratorID IN {0}", idList.ToString());

            // The ids are ints, so the spliced text holds only numbers and commas; true when the
            // reported affected-row count is above zero.
            return MySQLPlus.ExecuteNonQuery(strSql) > 0;
        }
        #endregion

        #region 实现Basic Update方法

        /// <summary>
        /// 实现 更新一行数据
        /// </summary>
        internal bool Update(AdministratorEntity entity)
        {
            // Overwrites every column except Email and AdministratorID for the row with this id,
            // so Email cannot be changed here. Properties left unset are written as their defaults
            // (null strings, false, DateTime.MinValue), so load the entity with GetEntity, change
            // it, then pass it back. True when the reported affected-row count is positive.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UPDATE administrator_administrators SET ");
            strSql.Append(" Password = ?Password,");
            strSql.Append(" PasswordQuestion = ?PasswordQuestion,");
            strSql.Append(" PasswordAnswer = ?PasswordAnswer,");
            strSql.Append(" RealName = ?RealName,");
            strSql.Append(" isLock = ?isLock,");
            strSql.Append(" isVerify = ?isVerify,");
            strSql.Append(" CreatedTime = ?CreatedTime,");
            strSql.Append(" LastLoginTime = ?LastLoginTime,");
            strSql.Append(" LastActivityTime = ?LastActivityTime");
            strSql.Append(" WHERE AdministratorID = ?AdministratorID ");
            MySqlParameter[] param = 
			{
					new MySqlParameter("?AdministratorID", MySqlDbType.Int32),
					new MySqlParameter("?Password", MySqlDbType.VarChar,128),
					new MySqlParameter("?PasswordQuestion", MySqlDbType.VarChar,256),
					new MySqlParameter("?PasswordAnswer", MySqlDbType.VarChar,256),
					new MySqlParameter("?RealName", MySqlDbType.VarChar,256),
					new MySqlParameter("?isLock", MySqlDbType.Bit),
					new MySqlParameter("?isVerify", MySqlDbType.Bit),
					new MySqlParameter("?CreatedTime", MySqlDbType.DateTime),
					new MySqlParameter("?LastLoginTime", MySqlDbType.DateTime),
					new MySqlParameter("?LastActivityTime", MySqlDbType.DateTime)};
            // Parameters are matched to the SQL by name, so the array order only has to agree with
            // these index assignments.
            param[0].Value = entity.AdministratorID;
            param[1].Value = entity.Password;
            param[2].Value = entity.PasswordQuestion;
            param[3].Value = entity.PasswordAnswer;
            param[4].Value = entity.RealName;
            param[5].Value = entity.isLock;
            param[6].Value = entity.isVerify;
            param[7].Value = entity.CreatedTime;
            param[8].Value = entity.LastLoginTime;
            param[9].Value = entity.LastActivityTime;

            return MySQLPlus.ExecuteNonQuery(strSql, param) > 0;
        }

        /// <summary>
        /// 实现 批量更新数据中的某些字段
        /// </summary>
        public bool Update(string ColumnName, string ColumnValue, params int[] AdministratorID)
        {
            // Sets one column to the same value on every listed row; the id list is built as in
            // Delete, with the same need for at least one id.
            StringBuilder idList = new StringBuilder("(");
            foreach (int id in AdministratorID)
                idList.AppendFormat("{0},", id.ToString());
            if (idList.Length > 1) idList.Length -= 1;
            idList.Append(")");

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UPDATE administrator_administrators SET ");
            // Wrapping the name in backticks and doubling any backtick inside keeps it a single
            // quoted identifier; for example a`b becomes `a``b`.
            strSql.AppendFormat(" `{0}` = ?ColumnValue", ColumnName.Replace("`", "``"));
            strSql.AppendFormat(" WHERE AdministratorID IN {0}", idList.ToString());

            // The value is bound through MySQLPlus.ValueParameter, not spliced into the text; the
            // result is true when at least one row was reported changed.
            return MySQLPlus.ExecuteNonQuery(strSql, MySQLPlus.ValueParameter("?ColumnValue", ColumnValue)) > 0;
        }
        #endregion

        #region 实现Basic GetEntity方法

        /// <summary>
        /// Loads the row with this id, or returns null when there is none.
        /// </summary>
        internal AdministratorEntity GetEntity(int AdministratorID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT");
            strSql.Append("     AdministratorID, Email, Password, PasswordQuestion, PasswordAnswer, RealName, isLock, isVerify, CreatedTime, LastLoginTime, LastActivityTime");
            strSql.Append(" FROM administrator_administrators ");
            strSql.Append(" WHERE AdministratorID = ?AdministratorID");
            MySqlParameter[] param = 
			{
					new MySqlParameter("?AdministratorID",MySqlDbType.Int32)
			};
            param[0].Value = AdministratorID;

            AdministratorEntity entity = null;
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql, param))
            {
                // Only the first row is read; any later rows are ignored.
                if (reader.Read())
                {
                    // The ordinals 0 to 10 follow the SELECT column order, so adding or reordering
                    // columns there means changing every mapping block in this class. NULL columns
                    // become 0, empty strings, false or DateTime.Now, never null.
                    entity = new AdministratorEntity()
                    {
                        AdministratorID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        Email = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Password = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        PasswordQuestion = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        PasswordAnswer = reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        RealName = reader.IsDBNull(5) ? string.Empty : reader.GetString(5),
                        isLock = (!reader.IsDBNull(6)) && reader.GetBoolean(6),
                        isVerify = (!reader.IsDBNull(7)) && reader.GetBoolean(7),
                        CreatedTime = reader.IsDBNull(8) ? DateTime.Now : reader.GetDateTime(8),
                        LastLoginTime = reader.IsDBNull(9) ? DateTime.Now : reader.GetDateTime(9),
                        LastActivityTime = reader.IsDBNull(10) ? DateTime.Now : reader.GetDateTime(10),
                    };
                }
            }
            // Null signals that no row matched, so callers must check before using the result.
            return entity;
        }

        /// <summary>
        /// 实现 获取一行数据
        /// </summary>
        internal AdministratorEntity GetEntity(string Email)
        {
            // Loads the first row with this email, or null. Only Insert guards against duplicate
            // emails, so if several rows share one, which row comes back is not fixed by any ORDER
            // BY.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT");
            strSql.Append("     AdministratorID, Email, Password, PasswordQuestion, PasswordAnswer, RealName, isLock, isVerify, CreatedTime, LastLoginTime, LastActivityTime");
            strSql.Append(" FROM administrator_administrators ");
            strSql.Append(" WHERE Email = ?Email");
            MySqlParameter[] param = 
			{
					new MySqlParameter("?Email",MySqlDbType.VarChar,128)
			};
            param[0].Value = Email;

            AdministratorEntity entity = null;
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql, param))
            {
                if (reader.Read())
                {
                    entity = new AdministratorEntity()
                    {
                        AdministratorID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        Email = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Password = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        PasswordQuestion = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        PasswordAnswer = reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        RealName = reader.IsDBNull(5) ? string.Empty : reader.GetString(5),
                        isLock = (!reader.IsDBNull(6)) && reader.GetBoolean(6),
                        isVerify = (!reader.IsDBNull(7)) && reader.GetBoolean(7),
                        CreatedTime = reader.IsDBNull(8) ? DateTime.Now : reader.GetDateTime(8),
                        LastLoginTime = reader.IsDBNull(9) ? DateTime.Now : reader.GetDateTime(9),
                        LastActivityTime = reader.IsDBNull(10) ? DateTime.Now : reader.GetDateTime(10),
                    };

                }
            }
            return entity;
        }
        #endregion

        #region 实现Basic GetList方法

        /// <summary>
        /// 实现 获取一个List的表记录数
        /// </summary>
        internal int GetListCount(string strWhere)
        {
            // strWhere is raw SQL placed after WHERE, for example "isLock = 1"; when it is null or
            // empty the whole table is counted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT");
            strSql.Append("     Count(*)");
            strSql.Append(" FROM");
            strSql.Append("     administrator_administrators");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" WHERE " + strWhere);
            }

            return int.Parse(MySQLPlus.ExecuteScalar(strSql).ToString());
        }

        /// <summary>
        /// 实现 按照条件获取数据列表
        /// </summary>
        internal IList<AdministratorEntity> GetList(string strWhere)
        {
            // Unlike GetListCount, this calls Trim on strWhere, so a null throws; pass "" to get
            // every row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT");
            strSql.Append("     AdministratorID, Email, Password, PasswordQuestion, PasswordAnswer, RealName, isLock, isVerify, CreatedTime, LastLoginTime, LastActivityTime");
            strSql.Append(" FROM");
            strSql.Append("     administrator_administrators");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Newest registrations come first.
            strSql.Append(" ORDER BY CreatedTime DESC");

            IList<AdministratorEntity> list = new List<AdministratorEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    AdministratorEntity entity = new AdministratorEntity()
                    {
                        AdministratorID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        Email = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Password = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        PasswordQuestion = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        PasswordAnswer = reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        RealName = reader.IsDBNull(5) ? string.Empty : reader.GetString(5),
                        isLock = (!reader.IsDBNull(6)) && reader.GetBoolean(6),
                        isVerify = (!reader.IsDBNull(7)) && reader.GetBoolean(7),
                        CreatedTime = reader.IsDBNull(8) ? DateTime.Now : reader.GetDateTime(8),
                        LastLoginTime = reader.IsDBNull(9) ? DateTime.Now : reader.GetDateTime(9),
                        LastActivityTime = reader.IsDBNull(10) ? DateTime.Now : reader.GetDateTime(10),
                    };
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// 实现 按照条件获取数据列表且带Order条件且用Top限制行数
        /// </summary>
        internal IList<AdministratorEntity> GetList(int Top, string strWhere, string filedOrder)
        {
            // filedOrder is raw ORDER BY text, for example "RealName ASC", and when empty the list
            // is ordered by CreatedTime descending. strWhere must not be null because Trim is
            // called on it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     AdministratorID, Email, Password, PasswordQuestion, PasswordAnswer, RealName, isLock, isVerify, CreatedTime, LastLoginTime, LastActivityTime");
            strSql.Append(" FROM administrator_administrators ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(filedOrder))
            {
                strSql.Append(" ORDER BY " + filedOrder);
            }
            else
            {
                strSql.Append(" ORDER BY CreatedTime DESC");
            }
            // A Top of 0 or less adds no LIMIT and returns every matching row; Top 10 gives "LIMIT
            // 0,10".
            if (Top > 0)
            {
                strSql.AppendFormat("   LIMIT 0,{0}", Top);
            }
            IList<AdministratorEntity> list = new List<AdministratorEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    AdministratorEntity entity = new AdministratorEntity()
                    {
                        AdministratorID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        Email = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Password = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        PasswordQuestion = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        PasswordAnswer = reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        RealName = reader.IsDBNull(5) ? string.Empty : reader.GetString(5),
                        isLock = (!reader.IsDBNull(6)) && reader.GetBoolean(6),
                        isVerify = (!reader.IsDBNull(7)) && reader.GetBoolean(7),
                        CreatedTime = reader.IsDBNull(8) ? DateTime.Now : reader.GetDateTime(8),
                        LastLoginTime = reader.IsDBNull(9) ? DateTime.Now : reader.GetDateTime(9),
                        LastActivityTime = reader.IsDBNull(10) ? DateTime.Now : reader.GetDateTime(10),
                    };
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// 实现 按照条件获取数据列表，用Order条件，且分页
        /// </summary>
        internal IList<AdministratorEntity> GetList(string strWhere, string filedOrder, int PageIndex, int PageSize)
        {
            // Returns one page of rows; unlike the other GetList overloads, a null strWhere is
            // accepted here and means no filter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT");
            strSql.Append("     AdministratorID, Email, Password, PasswordQuestion, PasswordAnswer, RealName, isLock, isVerify, CreatedTime, LastLoginTime, LastActivityTime");
            strSql.Append(" FROM");
            strSql.Append("     administrator_administrators ");

            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" WHERE " + strWhere);
            }

            if (!string.IsNullOrEmpty(filedOrder))
            {
                strSql.Append(" ORDER BY " + filedOrder);
            }
            else
            {
                strSql.Append(" ORDER BY CreatedTime DESC");
            }

            // PageIndex counts from 1: page 3 of size 20 gives offset (3-1)*20 = 40, so "LIMIT
            // 40,20". If either value is 0, no LIMIT is added and every matching row is returned.
            if (PageIndex != 0 && PageSize != 0)
            {
                strSql.AppendFormat("   LIMIT {0},{1}", (PageIndex - 1) * PageSize, PageSize);
            }
            IList<AdministratorEntity> list = new List<AdministratorEntity>();
            using (MySqlDataReader reader = MySQLPlus.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    AdministratorEntity entity = new AdministratorEntity()
                    {
                        AdministratorID = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                        Email = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        Password = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        PasswordQuestion = reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                        PasswordAnswer = reader.IsDBNull(4) ? string.Empty : reader.GetString(4),
                        RealName = reader.IsDBNull(5) ? string.Empty : reader.GetString(5),
                        isLock = (!reader.IsDBNull(6)) && reader.GetBoolean(6),
                        isVerify = (!reader.IsDBNull(7)) && reader.GetBoolean(7),
                        CreatedTime = reader.IsDBNull(8) ? DateTime.Now : reader.GetDateTime(8),
                        LastLoginTime = reader.IsDBNull(9) ? DateTime.Now : reader.GetDateTime(9),
                        LastActivityTime = reader.IsDBNull(10) ? DateTime.Now : reader.GetDateTime(10),
                    };
                    list.Add(entity);
                }
            }
            return list;
        }
        #endregion

        #region 自己实现的额外的方法

        /// <summary>
        /// Returns every administrator as a DataTable for display; Password and isVerify are left
        /// out, and each column alias becomes the DataTable column name.
        /// </summary>
        internal DataTable GetDataTable()
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT");
            strSql.Append("     a.AdministratorID AS '管理员编号', a.Email AS '电子邮箱', a.PasswordQuestion AS '密码问题', a.PasswordAnswer AS '密码答案', a.RealName AS '真实姓名', a.isLock AS '是否锁定', a.CreatedTime AS '注册时间', a.LastLoginTime AS '最后登录时间', a.LastActivityTime AS '最后活动时间'");
            strSql.Append(" FROM");
            strSql.Append("     administrator_administrators AS a ");
            // Grouping by the id gives one row per administrator; no ORDER BY is set, so row order
            // is whatever MySQL returns.
            strSql.Append(" GROUP BY a.AdministratorID ");

            return MySQLPlus.ExecuteDataTable(strSql);
        }


        #endregion
    }
}
