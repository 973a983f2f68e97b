/*
 * Gives derived objects property-change events with a changed flag, a snapshot-based edit that
 * CancelEdit rolls back, and validation from a lazily built rule list. Derived setters call
 * SetProperty, derived classes supply rules through OnCreateRules, and IsValid, Error and the
 * indexer all evaluate that same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Merlin.Core.Validations;

namespace Merlin.Core.ComponentModel
{
    /// <summary>
    /// Base for bindable objects: change notification, change tracking, an edit cycle that can be
    /// cancelled, and business rules reported through IDataErrorInfo.
    /// </summary>
    public abstract class BindingBase : INotifyPropertyChanged, INotifyPropertyChanging, IEditableObject, IDataErrorInfo
    {
        private List<IBusinessRule> _rules;
        private Dictionary<FieldInfo, object> _editValues;
        private bool _editIsChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public bool IsChanged { get; private set; }

        public bool IsValid
        {
            get { return Rules.All(rule => rule.Validate()); }
        }

        public string Error
        {
            // Every broken message joined by newlines; empty when all rules hold.
            get { return BrokenRules(null); }
        }

        public string this[string columnName]
        {
            // Only broken rules whose PropertyName equals columnName, joined the same way.
            get { return BrokenRules(columnName); }
        }

        private List<IBusinessRule> Rules
        {
            // Built on first use by OnCreateRules and kept for the object's lifetime.
            get { return _rules ?? (_rules = OnCreateRules()); }
        }

        protected virtual List<IBusinessRule> OnCreateRules()
        {
            return new List<IBusinessRule>();
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values change nothing: no events, IsChanged untouched, false returned.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
            field = value;
            // Set before PropertyChanged so handlers already see the object as changed.
            IsChanged = true;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void BeginEdit()
        {
            // A second BeginEdit keeps the first snapshot, so CancelEdit returns to where the
            // first call began.
            if (_editValues != null)
                return;
            _editValues = Fields().ToDictionary(field => field, field => field.GetValue(this));
            // IsChanged's backing field lives in BindingBase, outside Fields(), so the flag is
            // saved here by hand.
            _editIsChanged = IsChanged;
        }

        public void EndEdit()
        {
            _editValues = null;
        }

        public void CancelEdit()
        {
            if (_editValues == null)
                return;
            foreach (var pair in _editValues)
                pair.Key.SetValue(this, pair.Value);
            IsChanged = _editIsChanged;
            _editValues = null;
            // Reflection raised no events, so an empty name tells listeners every property may
            // have changed.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// The instance fields the derived classes declare, which hold the values an edit can undo.
        /// </summary>
        private IEnumerable<FieldInfo> Fields()
        {
            // Walks from the runtime type up to BindingBase, not including it, so this class's own
            // state is never snapshotted.
            for (var type = GetType(); type != typeof(BindingBase); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        private string BrokenRules(string propertyName)
        {
            return string.Join(Environment.NewLine, Rules
                .Where(rule => (propertyName == null || rule.PropertyName == propertyName) && !rule.Validate())
                .Select(rule => rule.Message));
        }
    }
}
