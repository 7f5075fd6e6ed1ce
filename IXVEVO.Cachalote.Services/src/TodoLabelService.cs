/*
 * Manages labels ordered among siblings that share a Parent. Insert and Delete open a
 * transactional session, store the label repository in a field for the ordering helpers, shift the
 * OrderIndex of later siblings and write the label, committing both together. The inherited Add
 * writes a label without shifting any sibling.
 */
using System.Linq;
using IXVEVO.Cachalote.Services.Interfaces;
using IXVEVO.Cachalote.Repositories.Interfaces;
using IXVEVO.Cachalote.DataModels;
using System.Linq.Expressions;

namespace IXVEVO.Cachalote.Services
{
    public class TodoLabelService : ServiceBase<TodoLabel>, ITodoLabelService
    {
        /// <summary>
        /// Assigned at the start of Insert and Delete; the ordering helpers read it, so they run
        /// only after that assignment.
        /// </summary>
        private ITodoLabelRepository _todoLabelRepository;

        public TodoLabelService(IRepositoryFactory repositoryFactory)
            : base(repositoryFactory, new Validations.TodoLabelValidator())
        {
        }
        
        /// <summary>
        /// Delete label
        /// </summary>
        public override void Delete(TodoLabel entity)
        {
            using (this.RepositoryFactory)
            {
                RepositoryFactory.OpenSessionWithTransaction();
                _todoLabelRepository = RepositoryFactory.CreateTodoLabelRepository();

                // Siblings are shifted inside the same transaction as the delete, so both changes
                // commit together, or neither when the delete throws.
                ResetOrderIndexWithRemovedLabel(entity);

                _todoLabelRepository.Delete(entity);
                RepositoryFactory.Commit();
            }
        }

        /// <summary>
        /// Insert label
        /// </summary>
        public object Insert(TodoLabel todoLabel)
        {
            // An invalid label returns null before any session opens, so no sibling is shifted.
            EntityValidator.Validate(todoLabel);

            if(EntityValidator.IsValid)
            {
                using(this.RepositoryFactory)
                {
                    RepositoryFactory.OpenSessionWithTransaction();
                    _todoLabelRepository = RepositoryFactory.CreateTodoLabelRepository();

                    // Opens a gap first: with siblings at 0, 1 and 2, inserting at 1 moves the old
                    // 1 and 2 to 2 and 3.
                    ResetOrderIndexWithNewAddedLabel(todoLabel);

                    var id = _todoLabelRepository.Add(todoLabel);
                    RepositoryFactory.Commit();
                    return id;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses &gt;= so the sibling already holding the new index also moves up.
        /// </summary>
        private void ResetOrderIndexWithNewAddedLabel(TodoLabel newAddedTodoLabel)
        {
            var needOrderIndexUpdateLabels = _todoLabelRepository.Filter(l => l.Parent == newAddedTodoLabel.Parent &&
                                                                l.OrderIndex >= newAddedTodoLabel.OrderIndex);

            foreach (var label in needOrderIndexUpdateLabels)
            {
                label.OrderIndex += 1;
                _todoLabelRepository.Update(label);
            }
        }

        /// <summary>
        /// Uses &gt; so the removed label itself is not updated; removing index 1 from 0 to 3 turns
        /// 2 and 3 into 1 and 2.
        /// </summary>
        private void ResetOrderIndexWithRemovedLabel(TodoLabel removedTodoLabel)
        {
            var needOrderIndexUpdateLabels = _todoLabelRepository.Filter(l => l.Parent == removedTodoLabel.Parent &&
                                                                l.OrderIndex > removedTodoLabel.OrderIndex);

            foreach (var label in needOrderIndexUpdateLabels)
            {
                label.OrderIndex -= 1;
                _todoLabelRepository.Update(label);
            }
        }
    }
}
