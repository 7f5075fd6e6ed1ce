/*
 * Integration tests that drive ServiceFactory and RepositoryFactory against a real database file.
 * They check generated ids, how Insert and Delete renumber sibling labels by OrderIndex, rollback
 * and commit, and AddOrUpdate. They also check that a failed delete leaves saved data and later
 * calls intact.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Example;
using IXVEVO.Cachalote.Repositories.NHibernate;
using IXVEVO.Cachalote.Services;
using Xunit;

namespace IXVEVO.Cachalote.Tests
{
    /// <summary>
    /// Every test starts on a new database file; the tests share that file, so they run one at a time.
    /// </summary>
    [Collection("Database")]
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            // Releases pooled connections that could still hold the file open, so the delete can
            // succeed.
            SqlCeConnection.ClearAllPools();
            File.Delete(Program.DatabaseFile);
            Program.CreateDatabase(Program.DatabaseFile);
        }

        [Fact]
        public void LabelServiceAddsInsertsReadsUpdatesAndDeletes()
        {
            var labels = new ServiceFactory().CreateLabelService();
            var parent = new TodoLabel { Name = "Parent", OrderIndex = 0 };
            // The first row in an empty database gets identity 1.
            Assert.Equal(1, labels.Add(parent));
            labels.Add(new TodoLabel { Name = "A", OrderIndex = 1 });
            labels.Add(new TodoLabel { Name = "B", OrderIndex = 2 });
            labels.Add(new TodoLabel { Name = "Child", OrderIndex = 1, Parent = parent });
            // An empty name fails validation, so nothing is saved, and the next row still gets id
            // 5.
            Assert.Null(labels.Add(new TodoLabel { Name = "" }));

            var inserted = new TodoLabel { Name = " X ", OrderIndex = 1 };
            // Inserting at 1 moves the top-level siblings A (1→2) and B (2→3). Child keeps 1
            // because it has a parent. The name is trimmed to "X", which is the name indexOf
            // finds.
            Assert.Equal(5, labels.Insert(inserted));
            Func<string, int> indexOf = name => labels.Filter(l => l.Name == name).Single().OrderIndex;
            Assert.Equal(new[] { 0, 1, 2, 3, 1 }, new[] { "Parent", "X", "A", "B", "Child" }.Select(indexOf));
            Assert.Equal(5, labels.GetAll().Count);
            // Parent, X, A and B have no parent; only Child does.
            Assert.Equal(4, labels.GetRowCount(l => l.Parent == null));

            var x = labels.Get(5);
            x.Name = "Y";
            labels.Update(x);
            Assert.Equal("Y", labels.Get(5).Name);

            labels.Delete(x);
            Assert.Null(labels.Get(5));
            // Deleting X at 1 closes the gap: A goes from 2 to 1 and B from 3 to 2.
            Assert.Equal(new[] { 0, 1, 2, 1 }, new[] { "Parent", "A", "B", "Child" }.Select(indexOf));
        }

        [Fact]
        public void TodoItemServiceAddsReadsFiltersUpdatesAndDeletes()
        {
            var factory = new ServiceFactory();
            var label = new TodoLabel { Name = "Work" };
            factory.CreateLabelService().Add(label);
            var items = factory.CreateTodoItemService();
            var now = DateTime.Now;
            var id = items.Add(new TodoItem { Title = "Send the report", Label = label, DueDate = now, CreateOn = now, UpdateOn = now });
            items.Add(new TodoItem { Title = "Call home", CreateOn = now, UpdateOn = now });

            var item = items.Get(id, true);
            Assert.Equal("Work", item.Label.Name);
            Assert.Equal(now.Date, item.DueDate.Value.Date);
            Assert.Equal("Work", items.Filter(i => i.Label == label, true).Single().Label.Name);
            Assert.Equal("Call home", items.Filter(i => i.Title.Contains("all h")).Single().Title);
            Assert.Equal(2, items.GetAll().Count);
            Assert.Equal(1, items.GetRowCount(i => i.Title.StartsWith("Send")));

            item.IsDone = true;
            items.Update(item);
            Assert.True(items.Get(id).IsDone);

            // After the delete, only "Call home" remains, so a predicate true for every saved row
            // counts 1.
            items.Delete(item);
            Assert.Null(items.Get(id));
            Assert.Equal(1, items.GetRowCount(i => i.ID > 0));
        }

        [Fact]
        public void RepositoryFactoryRollsBackAndCommits()
        {
            using (var factory = new RepositoryFactory())
            {
                factory.OpenSessionWithTransaction();
                var repository = factory.CreateTodoLabelRepository();
                var id = repository.Add(new TodoLabel { Name = "Gone" });
                // Load sees the label inside the same uncommitted session.
                Assert.Equal("Gone", repository.Load(id).Name);
                factory.Rollback();
            }
            using (var factory = new RepositoryFactory())
            {
                factory.OpenSessionWithTransaction();
                factory.CreateTodoLabelRepository().Add(new TodoLabel { Name = "Kept" });
                factory.Commit();
            }
            // A fresh session finds only the committed label; the rolled-back one never reached
            // the file.
            Assert.Equal(new[] { "Kept" }, new ServiceFactory().CreateLabelService().GetAll().Select(l => l.Name));
        }

        [Fact]
        public void AddOrUpdateSavesNewAndChangedRecords()
        {
            var labels = new ServiceFactory().CreateLabelService();
            labels.AddOrUpdate(new TodoLabel { Name = "New" });
            var label = labels.Get(1);
            label.Name = "Changed";
            labels.AddOrUpdate(label);
            Assert.Equal("Changed", labels.Get(1).Name);
        }

        [Fact]
        public void FailedDeleteLeavesLaterCallsWorking()
        {
            var factory = new ServiceFactory();
            var labels = factory.CreateLabelService();
            var used = new TodoLabel { Name = "Used", OrderIndex = 0 };
            labels.Add(used);
            labels.Add(new TodoLabel { Name = "Next", OrderIndex = 1 });
            factory.CreateTodoItemService().Add(new TodoItem { Title = "Item", Label = used });

            // Deleting a label that an item still references throws.
            Assert.ThrowsAny<Exception>(() => labels.Delete(used));
            // Next keeps 1, so the sibling shift that a delete would make is not saved when the
            // delete fails.
            Assert.Equal(new[] { 0, 1 }, labels.GetAll().Select(l => l.OrderIndex));
            Assert.Equal(1, new ServiceFactory().CreateTodoItemService().GetRowCount(i => i.Label == used));

            // An insert before it moved "Next" to 2, so deleting the stale copy throws after the
            // siblings were shifted; the shift must not be saved.
            var next = labels.Get(2);
            labels.Insert(new TodoLabel { Name = "First", OrderIndex = 0 });
            Assert.ThrowsAny<Exception>(() => labels.Delete(next));
            // Used, Next and First keep 1, 2 and 0.
            Assert.Equal(new[] { 1, 2, 0 }, labels.GetAll().Select(l => l.OrderIndex));
        }
    }
}
