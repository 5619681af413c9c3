using System;
using System.Globalization;
using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.Generic;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;
using Xunit;

namespace BriviNex.EasyOpc.Tests.Values
{
	// J13: values, qualities, access rights and property ids; J15: errors as results and exceptions.
	public class ValueTests
	{
		private static readonly DateTime Time = new DateTime(2024, 5, 6, 7, 8, 9, 250, DateTimeKind.Utc);

		[Fact]
		public void J13_FormatsVtqAndTypesIt()
		{
			var vtq = new DAVtq(12.3456, Time, DAQualities.GoodNonspecific);

			// The first section is used when the quality carries a value, the second when it does
			// not.
			const string format = "{Value:F3} at {Timestamp:HH:mm:ss};no value ({Quality:x})";
			Assert.Equal("12.346 at 07:08:09", vtq.ToString(format, CultureInfo.InvariantCulture));
			// A one-section quality format prints its text as it is.
			Assert.Equal("no value (x)", new DAVtq(12.3456, Time, DAQualities.CommunicationFailure).ToString(format));
			Assert.True(vtq.HasValue);
			Assert.Equal(typeof(double), vtq.ValueType);
			DAVtq<double> typed = DAVtq<double>.FromDAVtq(vtq);
			Assert.Equal(12.3456, typed.TypedValue);
			Assert.Equal(vtq.Quality, typed.Quality);
		}

		[Theory]
		[InlineData(0xC0, "ok")]          // GoodNonspecific
		[InlineData(0xC1, "limit")]       // GoodNonspecific, LimitLow
		[InlineData(0xD8, "status")]      // LocalOverride
		[InlineData(0x40, "not good")]    // UncertainNonspecific
		[InlineData(0x14, "bad")]         // LastKnown
		public void QualityFormatSectionsGoFromGoodToBad(int quality, string text)
		{
			// Sections in order: good nonspecific, good with limit bits, other good status,
			// uncertain, bad.
			Assert.Equal(text, ((DAQuality)quality).ToString("ok;limit;status;not good;bad"));
		}

		[Theory]
		[InlineData(0x00, DAQualityChoice.Bad, DAStatusChoice.BadNonspecific, DALimitChoice.LimitOk, false, "BadNonspecific")]
		[InlineData(0x16, DAQualityChoice.Bad, DAStatusChoice.LastKnown, DALimitChoice.LimitHigh, true, "")]
		[InlineData(0x55, DAQualityChoice.Uncertain, DAStatusChoice.EUExceeded, DALimitChoice.LimitLow, true, "")]
		[InlineData(0xC3, DAQualityChoice.Good, DAStatusChoice.GoodNonspecific, DALimitChoice.LimitConst, true, "")]
		[InlineData(0xD8, DAQualityChoice.Good, DAStatusChoice.LocalOverride, DALimitChoice.LimitOk, true, "LocalOverride")]
		public void QualityBitFields(int value, DAQualityChoice choice, DAStatusChoice status, DALimitChoice limit, bool carriesValue,
			string standardName)
		{
			DAQuality quality = value;

			Assert.Equal(choice, quality.QualityChoiceBitField);
			Assert.Equal(status, quality.StatusBitField);
			Assert.Equal(limit, quality.LimitBitField);
			Assert.Equal(carriesValue, quality.CarriesValue);
			Assert.Equal(choice == DAQualityChoice.Good, quality.IsGood);
			Assert.Equal(choice == DAQualityChoice.Bad, quality.IsBad);
			Assert.Equal(choice == DAQualityChoice.Uncertain, quality.IsUncertain);
			Assert.Equal(standardName, quality.StandardName);
			Assert.Equal(value, (int)quality);
		}

		[Fact]
		public void QualitySettersKeepTheOtherBits()
		{
			var quality = new DAQuality(DAQualities.GoodNonspecific) { LimitBitField = DALimitChoice.LimitHigh };
			quality.SetQualityAndSubStatus(DAQualityChoice.Uncertain, 5);
			// 0xC0 plus LimitHigh (0x02) gives 0xC2. Uncertain (0x40) with substatus 5 (5 << 2 =
			// 0x14) keeps the limit bits: 0x40 | 0x14 | 0x02 = 0x56.
			Assert.Equal(0x56, quality.NumericalValue);
			quality.StatusBitField = DAStatusChoice.LastKnown;
			// The LastKnown status also brings its Bad quality bits, so only the limit survives:
			// 0x14 | 0x02 = 0x16.
			Assert.Equal(0x16, quality.NumericalValue);
			quality.StandardName = "SensorNotAccurate";
			// A standard name replaces every bit, the limit bits too.
			Assert.Equal(DAQualities.SensorNotAccurate, quality.InternalValue);
			Assert.Throws<ArgumentException>(() => quality.StandardName = "NoSuchQuality");
		}

		[Theory]
		[InlineData(DAAccessRights.None, false, false, "None", "None (None)")]
		[InlineData(DAAccessRights.Readable, true, false, "Readable", "Readable (Readable)")]
		[InlineData(DAAccessRights.Writable, false, true, "Writable", "Writeable (Writable)")]
		[InlineData(DAAccessRights.Both, true, true, "Both", "Both (Both)")]
		public void AccessRightNamesAndFlags(DAAccessRights rights, bool read, bool write, string standardName, string text)
		{
			var accessRight = new DAAccessRight(read, write);

			Assert.Equal(rights, (DAAccessRights)accessRight);
			Assert.Equal((long)rights, (long)accessRight);
			Assert.Equal(standardName, accessRight.StandardName);
			Assert.Equal(text, accessRight.ToString());
			var byName = new DAAccessRight(DAAccessRights.None) { StandardName = standardName };
			Assert.Equal(accessRight, byName);
		}

		[Theory]
		[InlineData(DAPropertyIds.EUUnits, "EUUnits", typeof(string), "100(EUUnits)")]
		[InlineData(DAPropertyIds.AccessRights, "AccessRights", typeof(int), "5(AccessRights)")]
		[InlineData(DAPropertyIds.HighEU, "HighEU", typeof(double), "102(HighEU)")]
		[InlineData((DAPropertyIds)5000, "", typeof(object), "5000")]
		[InlineData(DAPropertyIds.TypeSystemId, "TypeSystemId", typeof(object), "600(TypeSystemId)")]
		[InlineData(DAPropertyIds.Null, "", typeof(object), "")]
		public void PropertyIdNamesAndTypes(DAPropertyIds id, string name, Type type, string text)
		{
			DAPropertyId propertyId = (long)id;

			Assert.Equal(name, propertyId.GetName());
			Assert.Equal(type, DAPropertyId.GetPropertyType(id));
			Assert.Equal(text, propertyId.ToString());
			// Setting NumericalValue through the interface replaces the id entirely, so the
			// EUUnits start value does not count.
			_DAPropertyId fromCom = new DAPropertyId(DAPropertyIds.EUUnits);
			fromCom.NumericalValue = (int)id;
			Assert.Equal(propertyId, fromCom);
			// Only named ids round-trip through StandardName.
			if (name.Length != 0)
			{
				Assert.Equal(name, propertyId.StandardName);
				Assert.Equal(propertyId, new DAPropertyId { StandardName = name });
			}
		}

		[Fact]
		public void GroupParametersFromUpdateRate()
		{
			// The implicit conversion from an int sets the update rate with a zero deadband.
			DAGroupParameters parameters = 1000;
			Assert.Equal(1000, parameters.RequestedUpdateRate);
			Assert.Equal(0f, parameters.PercentDeadband);
			Assert.Equal("Infinite, 0 %", DAGroupParameters.Default.ToString());
			Assert.Equal(new DAGroupParameters(1000, 0), parameters);
		}

		[Fact]
		public void J15_ReportsErrorsAsResultsAndExceptions()
		{
			var inner = new InvalidOperationException("Item not found.") { Source = "Kit.DA.1" };
			OpcException exception = OpcException.Create(-1073479672, inner);

			Assert.Equal(-1073479672, exception.ErrorCode);
			Assert.Same(inner, exception.InnerException);
			Assert.Contains("-1073479672", exception.Message);
			Assert.Contains("Kit.DA.1", exception.Message);
			// Without an error code the exception reports -1.
			Assert.Equal(-1, OpcException.Create(inner).ErrorCode);

			var failed = new DAVtqResult("s1", exception, exception.ErrorCode);
			Assert.False(failed.Succeeded);
			Assert.Equal(StatusInfo.Failed, failed.StatusInfo);
			Assert.Equal("s1", failed.State);
			Assert.Throws<OpcException>(() => failed.ThrowIfFailed());
		}

		[Theory]
		[InlineData(0xC0, StatusInfo.Good)]
		[InlineData(0x40, StatusInfo.Uncertain)]
		[InlineData(0x00, StatusInfo.Bad)]
		public void SucceededVtqResultTakesStatusFromQuality(int quality, StatusInfo statusInfo)
		{
			// A result that holds a value succeeds with error code 0 even when the quality is bad;
			// only StatusInfo follows the quality.
			var result = new DAVtqResult("s", new DAVtq(1, Time, quality));

			Assert.True(result.Succeeded);
			Assert.Equal(0, result.ErrorCode);
			Assert.Equal(statusInfo, result.StatusInfo);
			Assert.Equal(new DAVtqResult("s", new DAVtq(1, Time, quality)), result);
			Assert.NotEqual(new DAVtqResult("s", new DAVtq(2, Time, quality)), result);
		}

		[Fact]
		public void ValueResultSuccessAndError()
		{
			var ok = new ValueResult("a", 42);
			var error = new ValueResult("b", new OpcException("Bad item.", -5), -5);

			Assert.True(ok.Succeeded);
			Assert.Equal(42, ok.Value);
			Assert.False(error.Succeeded);
			Assert.Equal("Bad item.", error.ErrorMessage);
			Assert.Equal(-5, error.ErrorCode);
			// A failed result holds no value.
			Assert.Null(error.Value);
			Assert.NotEqual(ok, error);
		}
	}
}
