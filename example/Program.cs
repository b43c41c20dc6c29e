/*
 * Creates an administrator from the first command-line argument and a domain from the second, each
 * only if not already present, then prints every stored administrator and domain.
 */
using System;
using Ralrotix.Domain.Entities;
using Ralrotix.Domain.Services;

namespace Ralrotix.Example
{
    /// <summary>
    /// 示例：dotnet run --project example -- 邮箱 域名
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            AdministratorService administrators = new AdministratorService();
            DomainService domains = new DomainService();

            // Needs at least two arguments; with fewer, indexing args throws
            // IndexOutOfRangeException before any service call.
            if (!administrators.Exists(args[0]))
            {
                administrators.Insert(new AdministratorEntity()
                {
                    Email = args[0],
                    CreatedTime = DateTime.Now,
                    LastLoginTime = DateTime.Now,
                    LastActivityTime = DateTime.Now
                });
            }
            if (!domains.Exists(args[1]))
            {
                domains.Insert(new DomainEntity() { DomainUrl = args[1], CreatedTime = DateTime.Now });
            }

            // Listing runs after both inserts, so a newly added administrator or domain appears in
            // this output.
            foreach (AdministratorEntity entity in administrators.GetList())
                Console.WriteLine("administrator {0}: {1}", entity.AdministratorID, entity.Email);
            foreach (DomainEntity entity in domains.GetList())
                Console.WriteLine("domain {0}: {1}", entity.DomainID, entity.DomainUrl);
        }
    }
}
