/*
 * Base view model that batches state refreshes and pushes them down a tree of named child models.
 * UpdateState marks the model dirty and flushes. Each flush pass raises Updating, notifies
 * properties (which refreshes every child from the parent), then raises StateChanged. A request
 * made during a flush schedules another pass, up to two. A child's StateChanged invalidates the
 * parent again unless the parent is publishing its own StateChanged or is refreshing that child,
 * which stops feedback loops. SuspendUpdates and ResumeUpdates, like BeginInit and EndInit, keep a
 * nesting count; flushes wait while it is above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Garvanex.Infrastructure.Annotations;
using Garvanex.Infrastructure.Bindings.Commands;

namespace Garvanex.Infrastructure.Bindings
{
    public abstract class CommandViewModel : ViewModel, ICommandViewModel
    {
        /// <summary>
        /// The third iteration clears both flags and then breaks, so a change requested during the
        /// second pass is not processed by this flush.
        /// </summary>
        private const int MAX_UPDATE_PASSES = 2;

        /// <summary>
        /// Nesting depth of SuspendUpdates calls; flushes run only at zero and the dirty flag is
        /// kept meanwhile.
        /// </summary>
        private int _suspendUpdates;
        private bool _isDirty;
        private bool _isFlushing;
        /// <summary>
        /// Set when a change or flush is requested while a flush is running, so the running loop
        /// does one more pass.
        /// </summary>
        private bool _hasPendingFlush;
        private bool _isPublishingStateChanged;
        /// <summary>
        /// True while the parent is refreshing this model, so the parent ignores this model's
        /// StateChanged during that time.
        /// </summary>
        private bool _isRefreshingFromParent;

        /// <summary>
        /// Registered children keyed by name, which is the property name when registered through a
        /// selector or SetSubmodel; NotifyProperties walks these.
        /// </summary>
        protected readonly IDictionary<String, CommandViewModel> Children = new Dictionary<String, CommandViewModel>();

        public bool IsUpdating => _isFlushing;

        public virtual void UpdateState()
        {
            Invalidate();
            FlushUpdates();
        }

        protected void Invalidate()
        {
            _isDirty = true;

            if (_isFlushing)
            {
                _hasPendingFlush = true;
            }
        }

        protected void FlushUpdates()
        {
            if (_suspendUpdates > 0)
            {
                return;
            }

            // A call from inside a handler asks the outer loop for another pass instead of
            // recursing.
            if (_isFlushing)
            {
                _hasPendingFlush = true;
                return;
            }

            _isFlushing = true;

            try
            {
                var completedPasses = 0;

                // The loop also stops if a handler suspends updates in the middle of a flush.
                while ((_isDirty || _hasPendingFlush) && _suspendUpdates == 0)
                {
                    // Flags are cleared before the handlers run, so any change they request sets
                    // them again and causes a further pass.
                    _hasPendingFlush = false;
                    _isDirty = false;
                    completedPasses++;

                    if (completedPasses > MAX_UPDATE_PASSES)
                    {
                        break;
                    }

                    OnUpdating();
                    NotifyProperties();
                    OnStateChanged();
                }
            }
            finally
            {
                // Reset in finally, so an exception from a handler does not leave later calls
                // returning early as if still flushing.
                _isFlushing = false;
            }
        }
        
        public event EventHandler ChildrenChanged;

        protected virtual void OnChildrenChanged()
        {
            ChildrenChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The parent's own notifications go first, then each child is refreshed depth first.
        /// </summary>
        protected override void NotifyProperties(bool force = false)
        {
            base.NotifyProperties(force);

            foreach (var child in Children)
            {
                child.Value.RefreshFromParent(force);
            }
        }

        /// <summary>
        /// Runs the same Updating, notify and StateChanged sequence as a flush pass. It skips the
        /// dirty flags and the suspension count, and recurses into its own children.
        /// </summary>
        protected virtual void RefreshFromParent(bool force = false)
        {
            _isRefreshingFromParent = true;

            try
            {
                OnUpdating();
                // Calls the base method rather than this class's override, which would refresh the
                // children a second time.
                base.NotifyProperties(force);

                foreach (var child in Children)
                {
                    child.Value.RefreshFromParent(force);
                }

                OnStateChanged();
            }
            finally
            {
                _isRefreshingFromParent = false;
            }
        }

        protected void RegisterSubModel(Expression<Func<object>> selectorExpression)
        {

            var member = selectorExpression.Body as MemberExpression;
            // For a value-type property the object-returning lambda wraps the member in a Convert
            // node, so only reference-type members pass this check.
            if (member == null) throw new ArgumentException(@"The body must be a member expression");
            String name = member.Member.Name;
            // The selector is compiled and invoked to get the current instance; null or
            // non-CommandViewModel values are then ignored by the overload below.
            CommandViewModel submodel = (selectorExpression.Compile().Invoke() as CommandViewModel);
            RegisterSubModel(name, submodel);
        }

        protected void RegisterSubModel(String name, CommandViewModel model)
        {
            if (model == null) return;

            // Dictionary.Add throws on a duplicate name, which is why SetSubmodel unregisters the
            // old child first.
            Children.Add(name, model);
            model.StateChanged += model_StateChanged;

            OnChildrenChanged();
        }

        [NotifyPropertyChangedInvocator]
        protected bool SetField2<T>(ref T field, T value)
        {
            // Runs a full Update only when PropertyChangedNotifier.SetField reports that the field
            // changed.
            var result = PropertyChangedNotifier.SetField(ref field, value);
            if (result)
                Update();
            return result;
        }

        [NotifyPropertyChangedInvocator]
        protected bool SetProperty2<T>(ref T field, T value, [CallerMemberName]string property = null)
        {
            // The property notification comes first, then a full batched state update, only on an
            // actual change.
            var result = SetProperty(ref field, value, property);
            if (result)
                UpdateState();
            return result;
        }

        protected bool SetProperty2<T>(Func<T> getter, Action<T> setter, T value, [CallerMemberName]string property = null)
        {
            var result = SetProperty(getter, setter, value, property);
            if (result)
                UpdateState();
            return result;
        }

        protected virtual bool SetSubmodel<T>(ref T field, T value, [CallerMemberName] string property = null)
        {
            // An equal value does nothing. Otherwise the old child under this property name is
            // detached before the new one is attached under the same key.
            if (Equals(value, field)) return false;

            UnregisterSubModel(property);
            field = value;
            RegisterSubModel(property, value as CommandViewModel);
            OnPropertyChanged(property);
            return true;
        }

        protected void UnregisterSubModel(Expression<Func<object>> selectorExpression)
        {
            var member = selectorExpression.Body as MemberExpression;
            if (member == null) throw new ArgumentException(@"The body must be a member expression");
            String name = member.Member.Name;
            UnregisterSubModel(name);
        }

        protected void UnregisterSubModel(String name)
        {
            CommandViewModel viewModel;

            if (!Children.TryGetValue(name, out viewModel))
            {
                return;
            }

            viewModel.StateChanged -= model_StateChanged;
            Children.Remove(name);
            OnChildrenChanged();
        }

        private void model_StateChanged(object sender, EventArgs e)
        {
            // Ignores child notifications that arrive while this model is raising its own
            // StateChanged, which would otherwise start another flush from inside it.
            if (_isPublishingStateChanged)
            {
                return;
            }

            // A child being refreshed by this parent raises StateChanged as part of that refresh;
            // reacting to it would flush the parent again.
            if (sender is CommandViewModel child && child._isRefreshingFromParent)
            {
                return;
            }

            // A child's state change does not necessarily mean that the parent needs to be
            // rebuilt. Instead mark it invalid and let the next update batch refresh the
            // parent after the child has had a chance to finish its own update.
            Invalidate();
            FlushUpdates();
        }

        private void OnStateChanged()
        {
            _isPublishingStateChanged = true;

            try
            {
                StateChanged?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                _isPublishingStateChanged = false;
            }
        }
        
        protected virtual void OnUpdating()
        {
            Updating?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler StateChanged;
        
        public void SuspendUpdates()
        {
            _suspendUpdates++;
        }

        public void ResumeUpdates(bool update = true)
        {
            _suspendUpdates--;

            // Updates only when the outermost resume is reached; passing false leaves the dirty
            // flag set for a later flush.
            if (_suspendUpdates == 0 & update)
            {
                this.Update();
            }
        }

        public void Update()
        {
            UpdateState();
        }

        /// <summary>
        /// Initialization between BeginInit and EndInit is batched into one update at EndInit.
        /// </summary>
        public void BeginInit()
        {
            SuspendUpdates();
        }

        public void EndInit()
        {
            ResumeUpdates();
        }

     
        public event EventHandler Updating;
    }
}
