using NHibernate;
using NHibernate.Cfg;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using IXVEVO.Cachalote.Repositories.NHibernate.DataMappings;

namespace IXVEVO.Cachalote.Repositories.NHibernate
{
    public static class FluentNHibernateHelper
    {
        public static ISessionFactory CreateSessionFactory()
        {
            // ShowSql writes every generated statement to the console.
            return Fluently
              .Configure()
                .Database(
                MsSqlCeConfiguration.Standard
                 .ConnectionString("Data Source=IXVEVO.Cachalote.DataService.Core.dll;")
                 .ShowSql())
                .Mappings(m => m.FluentMappings.AddFromAssemblyOf<TodoLabelMap>())
              .BuildSessionFactory();
        }
    }
}
