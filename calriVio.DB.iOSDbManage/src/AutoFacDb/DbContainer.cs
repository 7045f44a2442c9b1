/*
 * Adds a chainable Db() extension to an Autofac ContainerBuilder that registers message stores
 * keyed by phone OS major version.
 */
using Autofac;
using calriVio.DB.iOSDbManage.AutoFacDb;
using calriVio.DB.iOSDbManage.Enums;
using calriVio.Db.iOSDeviceDbService;

namespace calriVio.DB.iOSDbManage.AutoFacDb
{
    public static class DbContainer
    {
        public static ContainerBuilder Db(this ContainerBuilder builder)
        {
            // Resolving IMessage with key v14 returns SMSMessageDb, built fresh for each resolve
            // rather than shared.
// MISSING_READERS is never defined: the v14 message reader is in no part.
#if MISSING_READERS
            builder.RegisterType<DBv14.iOSDeviceDb.Message.SMSMessageDb>()
                .Keyed<IMessage>(iOSVersionEnum.v14)
                .InstancePerDependency();
#endif
            return builder;
        }
        private static void RegisterInstancePerDependency<T, I>(this ContainerBuilder builder,iOSVersionEnum version) 
            where T : class 
            where I : class
        {
            builder.RegisterType<T>()
               .Keyed<I>(version)
               .InstancePerDependency();
        }
    }
}
