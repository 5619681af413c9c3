// Stand-in for an OPC Alarms&Events server (its event server, area browser and condition state) that the COM engine
// would reach through DCOM, which does not exist here. It keeps the process area space, the event categories and the
// condition instances in memory, filled by its callers, and hands the events raised by its callers to the
// InMemoryEasyAEClient that owns it.

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.DataAccess;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// An in-memory OPC Alarms&amp;Events server, created by <see cref="InMemoryEasyAEClient.AddServer"/>.
	/// </summary>
	public sealed class InMemoryAEServer
	{
		internal InMemoryAEServer([NotNull] InMemoryEasyAEClient client, [NotNull] ServerElement serverElement)
		{
			_client = client;
			ServerElement = serverElement;
		}

		/// <summary>
		/// Gets the element that describes this server in browsing.
		/// </summary>
		[NotNull]
		public ServerElement ServerElement { get; }

		#region Filling the state

		/// <summary>
		/// Adds an area under <paramref name="parentArea"/> ("" for the root) and returns its qualified name.
		/// </summary>
		[NotNull]
		public string AddArea([NotNull] string parentArea, [NotNull] string name)
		{
			return AddNode(parentArea, name, true);
		}

		/// <summary>
		/// Adds a source under <paramref name="area"/> ("" for the root) and returns its qualified name.
		/// </summary>
		[NotNull]
		public string AddSource([NotNull] string area, [NotNull] string name)
		{
			return AddNode(area, name, false);
		}

		/// <summary>
		/// Adds an event category of the given event type.
		/// </summary>
		public void AddCategory(long categoryId, [NotNull] string description, AEEventTypes eventType)
		{
			_categories.Add(categoryId, new Category { Id = categoryId, Description = description, EventType = eventType });
		}

		/// <summary>
		/// Adds an attribute to an event category.
		/// </summary>
		public void AddAttribute(long categoryId, long attributeId, [NotNull] VarType dataType, [NotNull] string description)
		{
			GetCategory(categoryId).Attributes.Add(new AEAttributeElement(attributeId, dataType, description));
		}

		/// <summary>
		/// Adds a condition with its subconditions to a condition-related event category.
		/// </summary>
		public void AddCondition(long categoryId, [NotNull] string conditionName, [NotNull] params AESubconditionElement[] subconditions)
		{
			GetCategory(categoryId).Conditions.Add(conditionName, subconditions);
		}

		/// <summary>
		/// Attaches a condition defined by <see cref="AddCondition"/> to a source. The new instance is enabled, inactive
		/// and acknowledged.
		/// </summary>
		public void AddSourceCondition([NotNull] string source, [NotNull] string conditionName, bool acknowledgeRequired = true)
		{
			Category category = _categories.Values.First(c => c.Conditions.ContainsKey(conditionName));
			GetNode(source, false).Conditions.Add(conditionName, new Condition
			{
				Source = source, Name = conditionName, Category = category, AcknowledgeRequired = acknowledgeRequired
			});
		}

		#endregion

		#region Raising events

		/// <summary>
		/// Raises a simple event.
		/// </summary>
		public void RaiseSimple([NotNull] string source, long categoryId, int severity, [NotNull] string message,
			[CanBeNull] AEAttributeValueDictionary attributeValues = null)
		{
			RaiseEvent(source, categoryId, severity, message, "", attributeValues);
		}

		/// <summary>
		/// Raises a tracking event.
		/// </summary>
		public void RaiseTracking([NotNull] string source, long categoryId, int severity, [NotNull] string message,
			[NotNull] string actorId, [CanBeNull] AEAttributeValueDictionary attributeValues = null)
		{
			RaiseEvent(source, categoryId, severity, message, actorId, attributeValues);
		}

		/// <summary>
		/// Makes a condition active in the given subcondition, and returns the cookie of the new activation.
		/// </summary>
		public long SetConditionActive([NotNull] string source, [NotNull] string conditionName,
			[NotNull] string subconditionName, int severity, [NotNull] string message)
		{
			Condition condition = GetCondition(source, conditionName);
			DateTime now = DateTime.UtcNow;
			short changeMask = 0x20 | 0x10 | 0x40;
			if (!condition.Active)
			{
				changeMask |= 0x01;
				condition.ActiveTime = now;
			}
			if (condition.AcknowledgeRequired && condition.Acknowledged)
				changeMask |= 0x02;
			condition.Active = true;
			condition.Acknowledged = !condition.AcknowledgeRequired;
			condition.SubconditionName = subconditionName;
			condition.SubconditionActiveTime = now;
			condition.Severity = severity;
			condition.Message = message;
			condition.Cookie = ++_lastCookie;
			_client.Deliver(this, condition.ToEventData(now), AEEventTypes.Condition, changeMask, false);
			return condition.Cookie;
		}

		/// <summary>
		/// Makes a condition inactive.
		/// </summary>
		public void SetConditionInactive([NotNull] string source, [NotNull] string conditionName, [NotNull] string message)
		{
			Condition condition = GetCondition(source, conditionName);
			DateTime now = DateTime.UtcNow;
			condition.Active = false;
			condition.InactiveTime = now;
			condition.Message = message;
			_client.Deliver(this, condition.ToEventData(now), AEEventTypes.Condition, 0x01 | 0x40, false);
		}

		/// <summary>
		/// Enables or disables a condition.
		/// </summary>
		public void SetConditionEnabled([NotNull] string source, [NotNull] string conditionName, bool enabled)
		{
			Condition condition = GetCondition(source, conditionName);
			condition.Enabled = enabled;
			_client.Deliver(this, condition.ToEventData(DateTime.UtcNow), AEEventTypes.Condition, 0x04, false);
		}

		#endregion

		#region Internal (used by the client)

		[NotNull]
		internal AENodeElementCollection BrowseNodes([NotNull] string parent, AEBrowseFilter browseFilter)
		{
			if ((parent.Length != 0) && !(_nodes.TryGetValue(parent, out Node parentNode) && parentNode.IsArea))
				throw new ArgumentException($"Unknown area \"{parent}\".");
			var result = new AENodeElementCollection();
			foreach (KeyValuePair<string, Node> pair in _nodes.Where(pair => pair.Value.Parent == parent))
			{
				Node node = pair.Value;
				if ((browseFilter & (node.IsArea ? AEBrowseFilter.Areas : AEBrowseFilter.Sources)) != 0)
					result.Add(new AENodeElement(node.Name, null, pair.Key, node.IsArea, !node.IsArea,
						_nodes.Values.Any(n => n.Parent == pair.Key)));
			}
			return result;
		}

		[NotNull]
		internal AECategoryElementCollection QueryEventCategories(AEEventTypes eventTypes)
		{
			return new AECategoryElementCollection(_categories.Values.Where(c => (c.EventType & eventTypes) != 0)
				.Select(c => new AECategoryElement(c.Id, c.Description,
					new AEConditionElementCollection(c.Conditions.Select(pair =>
						new AEConditionElement(pair.Key, pair.Value.Select(s => s.Name).ToArray()))),
					new AEAttributeElementCollection(c.Attributes))));
		}

		[NotNull]
		internal AEConditionElementCollection QuerySourceConditions([NotNull] string source)
		{
			return new AEConditionElementCollection(GetNode(source, false).Conditions.Values.Select(c =>
				new AEConditionElement(c.Name, c.Category.Conditions[c.Name].Select(s => s.Name).ToArray())));
		}

		[NotNull]
		internal AEConditionState GetConditionState([NotNull] string source, [NotNull] string conditionName, [NotNull] long[] attributes)
		{
			Condition c = GetCondition(source, conditionName);
			AESubconditionElement[] subconditions = c.Category.Conditions[c.Name];
			var attributeValues = new AEAttributeValueDictionary();
			foreach (long id in attributes)
				attributeValues[id] = c.AttributeValues.TryGetValue(id, out object value) ? value : null;
			return new AEConditionState(new AESubconditionElementCollection(subconditions), attributeValues,
				subconditions.FirstOrDefault(s => c.Active && (s.Name == c.SubconditionName)),
				c.Enabled, c.Active, c.Acknowledged, new DAQuality(DAQualities.GoodNonspecific),
				c.ActiveTime, c.SubconditionActiveTime, c.InactiveTime, c.AcknowledgeTime, c.AcknowledgerId, c.Comment);
		}

		internal void AcknowledgeCondition([NotNull] string source, [NotNull] string conditionName, DateTime activeTime, long cookie,
			[NotNull] string acknowledgerId, [NotNull] string comment)
		{
			Condition condition = GetCondition(source, conditionName);
			if ((cookie != condition.Cookie) || (activeTime != condition.ActiveTime))
				throw new ArgumentException($"The cookie {cookie} or the active time {activeTime:o} does not match the current activation of condition \"{conditionName}\" on source \"{source}\".");
			if (condition.Acknowledged)
				return;
			DateTime now = DateTime.UtcNow;
			condition.Acknowledged = true;
			condition.AcknowledgeTime = now;
			condition.AcknowledgerId = acknowledgerId;
			condition.Comment = comment;
			_client.Deliver(this, condition.ToEventData(now), AEEventTypes.Condition, 0x02, false);
		}

		/// <summary>
		/// The conditions to report in a refresh: the active ones, and the inactive ones that wait for acknowledgement.
		/// </summary>
		[NotNull]
		internal IEnumerable<AEEventData> RefreshConditions()
		{
			return _nodes.Values.SelectMany(node => node.Conditions.Values)
				.Where(c => c.Active || !c.Acknowledged)
				.Select(c => c.ToEventData(DateTime.UtcNow)).ToArray();
		}

		internal AEEventTypes GetEventType(long categoryId)
		{
			return GetCategory(categoryId).EventType;
		}

		/// <summary>
		/// Determines whether <paramref name="source"/> lies in <paramref name="area"/> or in an area below it.
		/// </summary>
		internal bool IsInArea([NotNull] string source, [NotNull] string area)
		{
			for (string parent = _nodes[source].Parent; ; parent = _nodes[parent].Parent)
			{
				if (parent == area)
					return true;
				if (parent.Length == 0)
					return false;
			}
		}

		#endregion

		#region Private

		[NotNull]
		private string AddNode([NotNull] string parent, [NotNull] string name, bool isArea)
		{
			if (parent.Length != 0)
				GetNode(parent, true);
			string qualifiedName = (parent.Length == 0) ? name : (parent + "." + name);
			_nodes.Add(qualifiedName, new Node { Name = name, Parent = parent, IsArea = isArea });
			return qualifiedName;
		}

		private void RaiseEvent([NotNull] string source, long categoryId, int severity, [NotNull] string message,
			[NotNull] string actorId, [CanBeNull] AEAttributeValueDictionary attributeValues)
		{
			GetNode(source, false);
			AEEventTypes eventType = GetCategory(categoryId).EventType;
			var eventData = new AEEventData(source, DateTime.UtcNow, message, eventType, categoryId, severity,
				attributeValues ?? new AEAttributeValueDictionary(), "", "", false, false, false, new DAQuality(DAQualities.GoodNonspecific),
				false, new DateTime(0, DateTimeKind.Utc), 0, actorId);
			_client.Deliver(this, eventData, eventType, 0, false);
		}

		[NotNull]
		private Category GetCategory(long categoryId)
		{
			if (!_categories.TryGetValue(categoryId, out Category category))
				throw new ArgumentException($"Unknown event category {categoryId}.");
			return category;
		}

		[NotNull]
		private Node GetNode([NotNull] string qualifiedName, bool isArea)
		{
			if (!_nodes.TryGetValue(qualifiedName, out Node node) || (node.IsArea != isArea))
				throw new ArgumentException($"Unknown {(isArea ? "area" : "source")} \"{qualifiedName}\".");
			return node;
		}

		[NotNull]
		private Condition GetCondition([NotNull] string source, [NotNull] string conditionName)
		{
			if (!GetNode(source, false).Conditions.TryGetValue(conditionName, out Condition condition))
				throw new ArgumentException($"Unknown condition \"{conditionName}\" on source \"{source}\".");
			return condition;
		}

		private sealed class Node
		{
			public string Name;
			public string Parent;
			public bool IsArea;
			public readonly Dictionary<string, Condition> Conditions = new Dictionary<string, Condition>();
		}

		private sealed class Category
		{
			public long Id;
			public string Description;
			public AEEventTypes EventType;
			public readonly List<AEAttributeElement> Attributes = new List<AEAttributeElement>();
			public readonly Dictionary<string, AESubconditionElement[]> Conditions = new Dictionary<string, AESubconditionElement[]>();
		}

		private sealed class Condition
		{
			public string Source;
			public string Name;
			public Category Category;
			public bool AcknowledgeRequired;
			public bool Enabled = true;
			public bool Active;
			public bool Acknowledged = true;
			public string SubconditionName = "";
			public int Severity = 1;
			public string Message = "";
			public long Cookie;
			public DateTime ActiveTime = new DateTime(0, DateTimeKind.Utc);
			public DateTime SubconditionActiveTime = new DateTime(0, DateTimeKind.Utc);
			public DateTime InactiveTime = new DateTime(0, DateTimeKind.Utc);
			public DateTime AcknowledgeTime = new DateTime(0, DateTimeKind.Utc);
			public string AcknowledgerId = "";
			public string Comment = "";
			public readonly AEAttributeValueDictionary AttributeValues = new AEAttributeValueDictionary();

			[NotNull]
			public AEEventData ToEventData(DateTime time)
			{
				return new AEEventData(Source, time, Message, AEEventTypes.Condition, Category.Id, Severity,
					new AEAttributeValueDictionary(AttributeValues), Name, SubconditionName, Enabled, Active, Acknowledged,
					new DAQuality(DAQualities.GoodNonspecific), AcknowledgeRequired, ActiveTime, Cookie, "");
			}
		}

		[NotNull] private readonly InMemoryEasyAEClient _client;
		[NotNull] private readonly Dictionary<string, Node> _nodes = new Dictionary<string, Node>();
		[NotNull] private readonly Dictionary<long, Category> _categories = new Dictionary<long, Category>();
		private long _lastCookie;

		#endregion
	}
}
