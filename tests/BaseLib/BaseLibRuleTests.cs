using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Algorithms;
using BriviNex.BaseLib.Identification;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.OperationModel.Generic;
using BriviNex.BaseLib.Text;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.Engine;
using Xunit;

namespace BriviNex.EasyOpc.Tests.BaseLib
{
	/// <summary>The rules of the BaseLib value and infrastructure types that the client pipeline rests on.</summary>
	public class BaseLibRuleTests
	{
		#region Results

		[Fact]
		public void OperationResult_WithoutException_Succeeds()
		{
			var result = new ValueResult("state", 42);
			Assert.True(result.Succeeded);
			Assert.Null(result.Exception);
			Assert.Equal(0, result.ErrorCode);
			Assert.Equal("state", result.State);
			Assert.Equal(42, result.Value);
			result.ThrowIfFailed(); // does not throw
			Assert.Equal(new ValueResult("state", 42), result);
		}

		[Theory]
		[InlineData(-1)]
		[InlineData(unchecked((int)0x80004005))]
		public void OperationResult_WithException_FailsAndThrowsIt(int errorCode)
		{
			var exception = new InvalidOperationException("boom\nsecond line");
			var result = new ValueResult("s", exception, errorCode);
			Assert.False(result.Succeeded);
			Assert.Equal(errorCode, result.ErrorCode);
			Assert.Equal("boom\nsecond line", result.ErrorMessage);
			Assert.Equal("boom", result.ErrorMessageBrief);
			Assert.Null(result.Value);
			Assert.Same(exception, Assert.Throws<InvalidOperationException>(() => result.ThrowIfFailed()));

			// Clearing the exception makes it a success again.
			result.Exception = null;
			Assert.True(result.Succeeded);
			Assert.Null(result.ErrorMessage);
		}

		[Fact]
		public void TypedValueResult_CopiesUntypedAndDefaultsWhenEmpty()
		{
			Assert.Equal(7, new ValueResult<int>(new ValueResult(null, 7)).Value);
			Assert.Equal(0, new ValueResult<int>().Value);
			var failed = new ValueResult<int>(new ValueResult("x", new TimeoutException(), -5));
			Assert.False(failed.Succeeded);
			Assert.Equal(-5, failed.ErrorCode);
			Assert.Equal("x", failed.State);
		}

		#endregion

		#region Handles and cookies

		[Fact]
		public void HandleManager_AllocatesDistinctHandlesInRange_AndFreesThem()
		{
			const int offset = 0x30000000;
			var manager = new HandleManager<string>(offset);
			int[] handles = Enumerable.Range(0, 100).Select(i => manager.AllocateHandle("v" + i)).ToArray();

			Assert.Equal(handles.Length, handles.Distinct().Count());
			Assert.All(handles, h => Assert.InRange(h, offset, offset + 0x0FFFFFFF));
			Assert.All(handles, h => Assert.True(manager.IsKnownHandle(h)));
			Assert.False(manager.IsKnownHandle(offset - 1));

			Assert.True(manager.FreeHandle(handles[3]));
			Assert.False(manager.IsKnownHandle(handles[3]));
			Assert.False(manager.FreeHandle(handles[3])); // already freed
			Assert.DoesNotContain(manager.AllocateHandle("new"), handles.Where((h, i) => i != 3));

			manager.FreeAllHandles();
			Assert.All(handles, h => Assert.False(manager.IsKnownHandle(h)));
		}

		[Theory]
		[InlineData(100L, 3L, new long[] { 101, 102, 103, 100, 101 })]
		[InlineData(0x10000L, 0xFFFFL, new long[] { 0x10001, 0x10002, 0x10003 })]
		public void CookieManager_IssuesSuccessiveCookiesWithinOffsetAndMask(long offset, long mask, long[] expected)
		{
			var manager = new CookieManager(offset, mask);
			long[] cookies = expected.Select(e => manager.NextLongCookieValue()).ToArray();
			Assert.Equal(expected, cookies);
			Assert.All(cookies, c => Assert.InRange(c, manager.Offset, manager.Offset + manager.Mask));
		}

		[Fact]
		public void CookieManager_Default_IssuesPositiveIntegers()
		{
			var manager = new CookieManager();
			Assert.Equal(0, manager.Offset);
			Assert.Equal(Int32.MaxValue, manager.Mask);
			Assert.Equal(new[] { 1, 2, 3 }, new[] { manager.NextCookieValue(), manager.NextCookieValue(), manager.NextCookieValue() });
		}

		#endregion

		#region Enqueuer

		private sealed class Item
		{
			public Item(int n) { N = n; }
			public int N { get; }
		}

		[Theory]
		[InlineData(0)]
		[InlineData(100)]
		public void Enqueuer_PullTimesOutWhenEmpty(int timeout)
		{
			var enqueuer = new Enqueuer<Item>(() => 0);
			var stopwatch = Stopwatch.StartNew();
			Assert.Null(enqueuer.Pull(timeout));
			Assert.Null(enqueuer.PullMultiple(timeout));
			Assert.True(stopwatch.ElapsedMilliseconds >= 2 * timeout - 20, stopwatch.ElapsedMilliseconds.ToString());
			Assert.True(stopwatch.ElapsedMilliseconds < 2 * timeout + 2000);
		}

		[Fact]
		public void Enqueuer_PullWakesUpWhenItemIsPushed()
		{
			var enqueuer = new Enqueuer<Item>(() => 0);
			var producer = new Thread(() => { Thread.Sleep(100); enqueuer.Push(new Item(1)); });
			producer.Start();
			Item item = enqueuer.Pull(10000);
			producer.Join();
			Assert.NotNull(item);
			Assert.Equal(1, item.N);
		}

		[Fact]
		public void Enqueuer_DropsItemsBeyondCapacity_AndSignalsOverflowOnce()
		{
			int capacity = 2;
			var enqueuer = new Enqueuer<Item>(() => capacity);
			var events = new List<string>();
			enqueuer.Overflow += (s, e) => events.Add("overflow");
			enqueuer.OverflowClearing += (s, e) => events.Add("clearing");

			Assert.True(enqueuer.Push(new Item(1)));
			Assert.True(enqueuer.Push(new Item(2)));
			Assert.False(enqueuer.Push(new Item(3)));
			Assert.False(enqueuer.Push(new Item(4)));
			Assert.Equal(new[] { "overflow" }, events);

			Assert.Equal(1, enqueuer.Pull(0).N);
			Assert.True(enqueuer.Push(new Item(5)));
			Assert.Equal(new[] { "overflow", "clearing" }, events);
			Assert.Equal(new[] { 2, 5 }, enqueuer.PullMultiple(0).Select(i => i.N));

			// The capacity is asked on each push.
			capacity = 1;
			Assert.True(enqueuer.Push(new Item(6)));
			Assert.False(enqueuer.Push(new Item(7)));
		}

		#endregion

		#region MacroExpander

		[Theory]
		[InlineData("$(ParentItemId).$(BrowseName)", "Demo.Ramp", new string[0])]
		[InlineData("$$(BrowseName) costs $5", "$(BrowseName) costs $5", new string[0])]
		[InlineData("$(browsename)/$(Missing)/$(BrowseName)/$(Missing)", "$(browsename)/$(Missing)/Ramp/$(Missing)",
			new[] { "browsename", "Missing" })]
		[InlineData("$(Unclosed", "$(Unclosed", new string[0])]
		[InlineData("", "", new string[0])]
		public void MacroExpander_ExpandsDefinedMacros_AndReportsUndefinedOnes(string input, string expected,
			string[] expectedUndefined)
		{
			var expander = new MacroExpander();
			expander.DefineMacro("ParentItemId", "Demo");
			expander.DefineMacro("BrowseName", "Old");
			expander.DefineMacro("BrowseName", "Ramp"); // redefinition replaces
			IEnumerable<string> undefined;
			Assert.Equal(expected, expander.ExpandString(input, out undefined));
			Assert.Equal(expectedUndefined, undefined);
		}

		#endregion

		#region CompositeServiceProvider

		private sealed class Settings : IEasyDAClientSettings
		{
			public EasyDAInstanceParameters InstanceParameters { get; set; } = new EasyDAInstanceParameters();
			public EasyDAAdaptableParameters IsolatedParameters { get; set; } = new EasyDAAdaptableParameters();
			public bool Isolated { get; set; }
		}

		private sealed class Provider : IServiceProvider
		{
			private readonly object[] _services;
			public Provider(params object[] services) { _services = services; }
			public object GetService(Type serviceType) => _services.FirstOrDefault(serviceType.IsInstanceOfType);
		}

		private sealed class Composite : CompositeServiceProvider
		{
			public T Composed<T>() where T : class => GetComposedService<T>();
		}

		[Fact]
		public void CompositeServiceProvider_ComposesSettingsAcrossProviders()
		{
			var first = new Settings { Isolated = true };
			var second = new Settings();
			var composite = new Composite();
			composite.ServiceProviders.Add(new Provider(first, "a string"));
			composite.ServiceProviders.Add(new Provider());
			composite.ServiceProviders.Add(new Provider(second, "other string"));

			var settings = composite.Composed<IEasyDAClientSettings>();
			var compositor = Assert.IsType<EasyDAClientSettingsCompositor>(settings);
			Assert.Equal(new IEasyDAClientSettings[] { first, second }, compositor.Interfaces);
			Assert.Same(settings, composite.GetService(typeof(IEasyDAClientSettings))); // kept until providers change

			// Getters read the first provider; setters reach all of them.
			Assert.True(settings.Isolated);
			settings.Isolated = false;
			var parameters = new EasyDAInstanceParameters();
			settings.InstanceParameters = parameters;
			Assert.False(first.Isolated);
			Assert.Same(parameters, first.InstanceParameters);
			Assert.Same(parameters, second.InstanceParameters);

			// A service without a compositor comes from the first provider that offers it.
			Assert.Equal("a string", composite.GetService(typeof(string)));
			Assert.Null(composite.GetService(typeof(IEasyDAClientDequeuing)));
			Assert.Throws<InvalidOperationException>(() => composite.Composed<IComparable>());

			// Changing the providers composes again.
			composite.ServiceProviders.RemoveAt(0);
			var recomposed = (EasyDAClientSettingsCompositor)composite.Composed<IEasyDAClientSettings>();
			Assert.NotSame(compositor, recomposed);
			Assert.Equal(new IEasyDAClientSettings[] { second }, recomposed.Interfaces);
		}

		#endregion
	}
}
