/*
 * xUnit tests that run AdministratorService end to end. xUnit builds a new instance for each test,
 * so the constructor's cleanup runs before every test, and counts and orderings start from
 * nothing. The Add helper inserts a fixed administrator whose timestamps come from a January day,
 * which gives the ordering tests a known sequence. The tests cover insertion with a refused
 * duplicate email, lookups by id and email, whole-entity and single-column updates, deletion,
 * counting with a WHERE text, ordering and paging, and the exported table's headings.
 */
using System;
using System.Data;
using System.Linq;
using Ralrotix.Domain.Entities;
using Ralrotix.Domain.Services;
using Xunit;

namespace Ralrotix.Domain.Tests
{
    /// <summary>
    /// AdministratorService 对真实 MariaDB 的测试；每个测试先清空 administrator_administrators
    /// </summary>
    public class AdministratorServiceTests
    {
        private readonly AdministratorService _service = new AdministratorService();

        public AdministratorServiceTests()
        {
            // The cleanup is complete only if the parameterless GetList returns every row.
            int[] ids = _service.GetList().Select(e => e.AdministratorID).ToArray();
            // On an empty table, ids is empty and Delete returns false, as the delete test shows;
            // the result is ignored here.
            _service.Delete(ids);
        }

        /// <summary>
        /// day becomes the January date of every timestamp, so a larger day means a later
        /// CreatedTime; email is the only other field that varies.
        /// </summary>
        private int Add(string email, int day)
        {
            return _service.Insert(new AdministratorEntity()
            {
                Email = email,
                Password = "secret",
                RealName = "张三",
                isVerify = true,
                CreatedTime = new DateTime(2026, 1, day, 8, 30, 0),
                LastLoginTime = new DateTime(2026, 1, day),
                LastActivityTime = new DateTime(2026, 1, day)
            });
        }

        [Fact]
        public void Register_ReadsBackByIdAndEmail_AndSkipsTakenEmail()
        {
            int id = Add("a@example.org", 1);

            AdministratorEntity byId = _service.GetEntity(id);
            Assert.Equal("a@example.org", byId.Email);
            Assert.Equal("张三", byId.RealName);
            Assert.True(byId.isVerify);
            Assert.False(byId.isLock);
            // The exact 08:30:00 checks that the time of day survives the round trip, not just the
            // date.
            Assert.Equal(new DateTime(2026, 1, 1, 8, 30, 0), byId.CreatedTime);
            Assert.Equal(id, _service.GetEntity("a@example.org").AdministratorID);
            Assert.Null(_service.GetEntity("nobody@example.org"));

            // A second insert with a taken email returns 0 instead of an id, and the count of 1
            // below confirms that no row was added.
            Assert.Equal(0, Add("a@example.org", 2));
            Assert.Equal(1, _service.GetListCount());
        }

        [Fact]
        public void Exists_AnswersForTakenUnknownAndEmptyEmail()
        {
            Add("a@example.org", 1);

            Assert.True(_service.Exists("a@example.org"));
            Assert.False(_service.Exists("b@example.org"));
            // An empty email reports false, not a match.
            Assert.False(_service.Exists(""));
        }

        [Fact]
        public void Update_SavesEditedEntity()
        {
            AdministratorEntity entity = _service.GetEntity(Add("a@example.org", 1));
            entity.RealName = "李四";
            entity.Password = "changed";
            entity.isLock = true;
            entity.isVerify = false;

            Assert.True(_service.Update(entity));
            AdministratorEntity saved = _service.GetEntity(entity.AdministratorID);
            Assert.Equal("李四", saved.RealName);
            Assert.Equal("changed", saved.Password);
            Assert.True(saved.isLock);
            Assert.False(saved.isVerify);
        }

        [Fact]
        public void UpdateColumn_SetsOnlyTheGivenAdministrators()
        {
            int a = Add("a@example.org", 1), b = Add("b@example.org", 2), c = Add("c@example.org", 3);

            // The column name and the value text are passed separately; "1" locks only the listed
            // ids a and b, and c is checked to stay unlocked.
            Assert.True(_service.Update("isLock", "1", a, b));
            Assert.True(_service.GetEntity(a).isLock);
            Assert.True(_service.GetEntity(b).isLock);
            Assert.False(_service.GetEntity(c).isLock);
            // The apostrophe checks that a value containing a quote is stored unchanged.
            Assert.True(_service.Update("RealName", "O'Brien", c));
            Assert.Equal("O'Brien", _service.GetEntity(c).RealName);
        }

        [Fact]
        public void Delete_RemovesTheGivenAdministrators_AndNoIdsAnswersFalse()
        {
            int a = Add("a@example.org", 1), b = Add("b@example.org", 2), c = Add("c@example.org", 3);

            // Calling Delete with no ids returns false.
            Assert.False(_service.Delete());
            Assert.True(_service.Delete(a, b));
            Assert.Null(_service.GetEntity(a));
            Assert.Null(_service.GetEntity(b));
            Assert.NotNull(_service.GetEntity(c));
        }

        [Fact]
        public void GetListCount_CountsAllOrWhere()
        {
            Add("a@example.org", 1);
            Add("b@example.org", 2);
            // Only the third administrator is locked, so the WHERE text below matches exactly one
            // row.
            _service.Update("isLock", "1", Add("c@example.org", 3));

            Assert.Equal(3, _service.GetListCount());
            // The argument is raw SQL condition text, not a value.
            Assert.Equal(1, _service.GetListCount("isLock = 1"));
        }

        [Fact]
        public void GetList_OrdersLimitsAndPages()
        {
            int a = Add("a@example.org", 1), b = Add("b@example.org", 2), c = Add("c@example.org", 3);

            // The default order is newest CreatedTime first: days 3, 2 and 1 give c, b, a.
            Assert.Equal(new[] { c, b, a }, _service.GetList().Select(e => e.AdministratorID));
            // Arguments are top, where and order: a top of 2 with ascending CreatedTime yields the
            // two oldest, a then b.
            Assert.Equal(new[] { a, b }, _service.GetList(2, "", "CreatedTime ASC").Select(e => e.AdministratorID));
            // A top of 0 returns every match, and an empty order falls back to newest first,
            // giving b then a.
            Assert.Equal(new[] { b, a }, _service.GetList(0, "Email <> 'c@example.org'", "").Select(e => e.AdministratorID));
            // Arguments are order, page size and page index: ascending pages of 2 are [a, b] and
            // [c], so page 2 holding c shows that pages count from 1.
            Assert.Equal(new[] { c }, _service.GetList("CreatedTime ASC", 2, 2).Select(e => e.AdministratorID));
        }

        [Fact]
        public void GetDataTable_HasChineseHeadingsAndNoPassword()
        {
            Add("a@example.org", 1);
            Add("b@example.org", 2);

            DataTable dt = _service.GetDataTable();
            // The headings are in Chinese; password, isVerify and the verification flag have no
            // column, while the password question and answer do.
            Assert.Equal(new[] { "管理员编号", "电子邮箱", "密码问题", "密码答案", "真实姓名", "是否锁定", "注册时间", "最后登录时间", "最后活动时间" },
                dt.Columns.Cast<DataColumn>().Select(col => col.ColumnName));
            Assert.Equal(2, dt.Rows.Count);
            // Both rows share this name, so the check does not depend on row order.
            Assert.Equal("张三", dt.Rows[0]["真实姓名"]);
        }
    }
}
