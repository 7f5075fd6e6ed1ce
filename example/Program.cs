/*
 * Builds the database once, then adds two labels and four items through the services. It prints
 * the open items grouped by how their due date compares with today. Finally it shows how a
 * rejected item surfaces its validation message.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Services;
using IXVEVO.Cachalote.Services.Shared;
using IXVEVO.Cachalote.Services.Validations;

namespace IXVEVO.Cachalote.Example
{
    public static class Program
    {
        /// <summary>
        /// The file that FluentNHibernateHelper connects to, relative to the current directory.
        /// </summary>
        public const string DatabaseFile = "IXVEVO.Cachalote.DataService.Core.dll";

        /// <summary>
        /// Creates the database from Schema.sql when the file is missing, one statement per command
        /// as SQL Server Compact runs them.
        /// </summary>
        public static void CreateDatabase(string databaseFile)
        {
            // An existing file is kept untouched, so reruns add to the data already there; the
            // tests delete the file first to start clean.
            if (File.Exists(databaseFile))
            {
                return;
            }
            using (var connection = new SqlCeConnection { ConnectionString = "Data Source=" + databaseFile })
            {
                connection.Open();
                var schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"));
                // RemoveEmptyEntries drops the empty piece after the final semicolon, and
                // TrimEntries strips the surrounding line breaks, so no blank command is sent.
                foreach (var statement in schema.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    new SqlCeCommand { Connection = connection, CommandText = statement }.ExecuteNonQuery();
                }
            }
        }

        public static void Main()
        {
            Program.CreateDatabase(Program.DatabaseFile);

            var serviceFactory = new ServiceFactory();
            var labelService = serviceFactory.CreateLabelService();
            var itemService = serviceFactory.CreateTodoItemService();

            var home = new TodoLabel { Name = "Home", OrderIndex = 0 };
            labelService.Insert(home);
            // Inserting Work at OrderIndex 0 shifts the top-level sibling Home, already at 0, up
            // to 1.
            var work = new TodoLabel { Name = "Work", OrderIndex = 0 };
            labelService.Insert(work);

            var today = GeneralUtilities.GetCurrentDateTime();
            itemService.Add(new TodoItem { Title = "Water the plants", Label = home, DueDate = today, CreateOn = today, UpdateOn = today });
            itemService.Add(new TodoItem { Title = "Send the report", Label = work, DueDate = today.AddDays(1), CreateOn = today, UpdateOn = today });
            itemService.Add(new TodoItem { Title = "Plan the trip", Label = home, DueDate = today.AddDays(9), CreateOn = today, UpdateOn = today });
            itemService.Add(new TodoItem { Title = "Pay the bill", Label = home, DueDate = today.AddDays(-2), CreateOn = today, UpdateOn = today });

            foreach (var group in itemService.Filter(i => !i.IsDone, true).GroupBy(i => GeneralUtilities.GetFilterType(i.DueDate)))
            {
                Console.WriteLine(group.Key);
                foreach (var item in group)
                {
                    Console.WriteLine("  {0} [{1}] due {2:d}", item.Title, item.Label.Name, item.DueDate);
                }
            }

            var invalid = new TodoItem { Title = " " };
            // Add returns null instead of throwing when validation fails, and it does not expose
            // the message.
            if (itemService.Add(invalid) == null)
            {
                var validator = new TodoItemValidator();
                validator.Validate(invalid);
                Console.WriteLine("Not added: {0}", validator.GetError(TodoItemValidator.TitleErrorKey));
            }
        }
    }
}
