using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using BriviNex.BaseLib.Licensing;
using BriviNex.EasyOpc.AlarmsAndEvents;
using BriviNex.EasyOpc.AlarmsAndEvents.Engine;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.Engine;
using Xunit;

namespace BriviNex.EasyOpc.Tests.Values
{
	// J16: engine and client parameters, through the settings services and the static data.
	public class ParameterTests
	{
		[Fact]
		public void J16_DASettingsAreReadAndSetThroughTheClient()
		{
			var client = new EasyDAClient();
			var settings = (IEasyDAClientSettings)client.GetService(typeof(IEasyDAClientSettings));
			Assert.Equal(EasyDAClientTimeouts.DefaultReadItem, settings.InstanceParameters.Timeouts.ReadItem);
			Assert.Equal(EasyDAClientHoldPeriods.DefaultItemDetach, settings.InstanceParameters.HoldPeriods.ItemDetach);
			Assert.False(settings.Isolated);

			var instanceParameters = new EasyDAInstanceParameters();
			instanceParameters.Timeouts.ReadItem = 1234;
			settings.InstanceParameters = instanceParameters;
			settings.Isolated = true;

			var again = (IEasyDAClientSettings)client.GetService(typeof(IEasyDAClientSettings));
			Assert.Equal(1234, again.InstanceParameters.Timeouts.ReadItem);
			Assert.True(again.Isolated);
			var other = (IEasyDAClientSettings)new EasyDAClient().GetService(typeof(IEasyDAClientSettings));
			Assert.Equal(EasyDAClientTimeouts.DefaultReadItem, other.InstanceParameters.Timeouts.ReadItem);
		}

		[Fact]
		public void AESettingsReachTheClientAsCallerName()
		{
			var client = new EasyAEClient();
			var settings = (IEasyAEClientSettings)client.GetService(typeof(IEasyAEClientSettings));
			Assert.Equal(EasyAEClientMode.DefaultAcknowledgerId, settings.InstanceParameters.Mode.AcknowledgerId);
			Assert.Equal(EasyAEClientHoldPeriods.DefaultServerDetach, settings.InstanceParameters.HoldPeriods.ServerDetach);

			settings.InstanceParameters.Mode.Caller = "Operator console";

			Assert.Equal("Operator console", ((INamedCaller)client).CallerName);
		}

		[Fact]
		public void StaticDataHoldsSharedAndAdaptableParameters()
		{
			var da = new EasyDAClientStaticDataBase();
			Assert.Equal(EasyDAEngineParameters.DefaultTopicLruSize, da.SharedParameters.EngineParameters.TopicLruSize);
			Assert.Equal(EasyDAEngineParameters.DefaultClientLruSize, da.SharedParameters.EngineParameters.ClientLruSize);
			Assert.NotNull(da.SharedParameters.ClientParameters);
			Assert.NotNull(da.SharedParameters.MachineParameters);
			Assert.NotNull(da.SharedParameters.TopicParameters);
			Assert.NotNull(da.AdaptableParameters);
			var shared = new EasyDASharedParameters();
			shared.EngineParameters.MaxTopicAge = 2500;
			da.SharedParameters = shared;
			Assert.Equal(2500, da.SharedParameters.EngineParameters.MaxTopicAge);
			Assert.Throws<ArgumentNullException>(() => da.SharedParameters = null);
			Assert.Same(shared, da.SharedParameters);

			var ae = new EasyAEClientStaticDataBase();
			Assert.NotNull(ae.SharedParameters.LinkParameters);
			Assert.NotNull(ae.AdaptableParameters);
			Assert.Throws<ArgumentNullException>(() => ae.AdaptableParameters = null);
		}

		[Fact]
		public void NestedParameterChangesAreAnnouncedWithTheirPath()
		{
			var names = new List<string>();
			var instanceParameters = new EasyDAInstanceParameters();
			instanceParameters.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
			instanceParameters.Timeouts.ReadItem = 1000;
			instanceParameters.HoldPeriods.TopicWrite = 1000;
			var shared = new EasyDASharedParameters();
			shared.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
			shared.EngineParameters.ClientLruSize = 10;
			var aeInstanceParameters = new EasyAEInstanceParameters();
			aeInstanceParameters.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
			aeInstanceParameters.HoldPeriods.ServerDetach = 1000;

			Assert.Equal(new[] { "Timeouts.ReadItem", "HoldPeriods.TopicWrite", "Engine.ClientLruSize", "HoldPeriods.ServerDetach" }, names);
		}

		// The engine parameter classes, and the value and parameter types beside them.
		public static IEnumerable<object[]> ParameterTypes()
		{
			var valueTypes = new[] { typeof(DAQuality), typeof(DAAccessRight), typeof(DAPropertyId), typeof(DAGroupParameters), typeof(DAReadParameters) };
			return typeof(EasyDAInstanceParameters).Assembly.GetTypes()
				.Where(t => (valueTypes.Contains(t) || (t.IsPublic && (t.Namespace ?? "").EndsWith(".Engine", StringComparison.Ordinal))) &&
					!t.IsAbstract && typeof(INotifyPropertyChanged).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null &&
					Settable(t).Any(p => p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string)))
				.OrderBy(t => t.Name)
				.Select(t => new object[] { t.Name });
		}

		[Theory]
		[MemberData(nameof(ParameterTypes))]
		public void EveryParameterSetIsReadBackAndAnnouncedByItsName(string typeName)
		{
			Type type = typeof(EasyDAInstanceParameters).Assembly.GetTypes().Single(t => t.IsPublic && t.Name == typeName);
			object parameters = Activator.CreateInstance(type);
			var names = new List<string>();
			((INotifyPropertyChanged)parameters).PropertyChanged += (sender, e) => names.Add(e.PropertyName);
			var faults = new List<string>();
			int tried = 0;
			foreach (PropertyInfo property in Settable(type))
			{
				object value = property.GetValue(parameters, null);
				object newValue = Changed(property.PropertyType, value);
				if (newValue == null)
					continue;
				names.Clear();
				try { property.SetValue(parameters, newValue, null); }
				catch (TargetInvocationException exception) when (exception.InnerException is ArgumentException) { continue; }
				tried++;
				if (!Equals(newValue, property.GetValue(parameters, null)))
					faults.Add(property.Name + " does not read back");
				if (!names.Contains(property.Name))
					faults.Add(property.Name + " announced as " + string.Join("+", names));
			}
			Assert.True(tried > 0);
			Assert.Empty(faults);
		}

		private static IEnumerable<PropertyInfo> Settable(Type type)
		{
			return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0);
		}

		private static object Changed(Type type, object value)
		{
			if (type == typeof(int)) return (int)value == 0 ? 1 : (int)value / 2 + 1;
			if (type == typeof(long)) return (long)value == 0 ? 1L : (long)value / 2 + 1;
			if (type == typeof(bool)) return !(bool)value;
			if (type == typeof(float)) return (float)value + 1;
			if (type == typeof(double)) return (double)value + 1;
			if (type == typeof(string)) return value + "x";
			if (type.IsEnum)
				return Enum.GetValues(type).Cast<object>().FirstOrDefault(v => !Equals(v, value));
			return null;
		}
	}
}
