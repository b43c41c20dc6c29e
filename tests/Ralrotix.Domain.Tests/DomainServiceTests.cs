/*
 * xUnit tests that run DomainService end to end. The constructor deletes every listed domain
 * before each test, so counts and orderings start from nothing. Add sets CreatedTime from a
 * January day, so a later day sorts as newer. The tests follow the administrator tests, with the
 * URL in place of the email, and also check that Exists can leave one domain id out of its search.
 */
using System;
using System.Linq;
using Ralrotix.Domain.Entities;
using Ralrotix.Domain.Services;
using Xunit;

namespace Ralrotix.Domain.Tests
{
    /// <summary>
    /// DomainService 对真实 MariaDB 的测试；每个测试先清空 domain_domains
    /// </summary>
    public class DomainServiceTests
    {
        private readonly DomainService _service = new DomainService();

        public DomainServiceTests()
        {
            int[] ids = _service.GetList().Select(e => e.DomainID).ToArray();
            _service.Delete(ids);
        }

        private int Add(string url, int day)
        {
            return _service.Insert(new DomainEntity() { DomainUrl = url, CreatedTime = new DateTime(2026, 1, day, 8, 30, 0) });
        }

        [Fact]
        public void Insert_ReadsBackByIdAndUrl_AndSkipsTakenUrl()
        {
            int id = Add("example.org", 1);

            DomainEntity byId = _service.GetEntity(id);
            Assert.Equal("example.org", byId.DomainUrl);
            Assert.Equal(new DateTime(2026, 1, 1, 8, 30, 0), byId.CreatedTime);
            Assert.Equal(id, _service.GetEntity("example.org").DomainID);
            Assert.Null(_service.GetEntity("example.net"));

            // A taken URL returns 0 instead of an id, and the count stays 1.
            Assert.Equal(0, Add("example.org", 2));
            Assert.Equal(1, _service.GetListCount());
        }

        [Fact]
        public void Exists_LeavesOutTheDomainBeingEdited()
        {
            int a = Add("example.org", 1), b = Add("example.net", 2);

            Assert.True(_service.Exists("example.org"));
            Assert.False(_service.Exists("example.com"));
            Assert.False(_service.Exists(""));
            // The second argument is an id to leave out: leaving out a, which owns example.org,
            // finds no other match, while leaving out b still finds a.
            Assert.False(_service.Exists("example.org", a));
            Assert.True(_service.Exists("example.org", b));
        }

        [Fact]
        public void Update_SavesEditedEntityAndOneColumnOnSeveral()
        {
            int a = Add("example.org", 1), b = Add("example.net", 2), c = Add("example.com", 3);
            DomainEntity entity = _service.GetEntity(a);
            entity.DomainUrl = "example.edu";

            Assert.True(_service.Update(entity));
            Assert.Equal("example.edu", _service.GetEntity(a).DomainUrl);
            // The date goes in as text; b and c then match the WHERE text below, while a keeps its
            // original time, so only the listed ids change.
            Assert.True(_service.Update("CreatedTime", "2025-06-01", b, c));
            Assert.Equal(2, _service.GetListCount("CreatedTime = '2025-06-01'"));
            Assert.Equal(new DateTime(2026, 1, 1, 8, 30, 0), _service.GetEntity(a).CreatedTime);
        }

        [Fact]
        public void Delete_RemovesTheGivenDomains_AndNoIdsAnswersFalse()
        {
            int a = Add("example.org", 1), b = Add("example.net", 2);

            // Calling Delete with no ids returns false.
            Assert.False(_service.Delete());
            Assert.True(_service.Delete(a));
            Assert.Null(_service.GetEntity(a));
            Assert.Equal(1, _service.GetListCount());
            // The id is concatenated into the condition, and a count of 0 confirms the row is gone
            // from the table, not only hidden from GetEntity.
            Assert.Equal(0, _service.GetListCount("DomainID = " + a));
            Assert.NotNull(_service.GetEntity(b));
        }

        [Fact]
        public void GetList_OrdersLimitsAndPages()
        {
            int a = Add("example.org", 1), b = Add("example.net", 2), c = Add("example.com", 3);

            Assert.Equal(new[] { c, b, a }, _service.GetList().Select(e => e.DomainID));
            Assert.Equal(new[] { a, b }, _service.GetList(2, "", "CreatedTime ASC").Select(e => e.DomainID));
            // Ascending pages of 2 are [a, b] and [c], so page 2 holds c alone.
            Assert.Equal(new[] { c }, _service.GetList("CreatedTime ASC", 2, 2).Select(e => e.DomainID));
        }
    }
}
