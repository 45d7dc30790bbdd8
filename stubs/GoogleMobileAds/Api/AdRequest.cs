// Stand-in for the Google Mobile Ads plugin's AdRequest and its Builder (not the real plugin): the
// request holds the targeting that the builder is given.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		internal readonly List<string> testDevices = new List<string>();
		internal readonly List<string> keywords = new List<string>();
		internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();
		internal Gender gender;
		internal DateTime? birthday;
		internal bool? childDirected;

		public class Builder
		{
			readonly AdRequest _request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				_request.testDevices.Add(deviceId);
				return this;
			}

			public Builder AddKeyword(string keyword)
			{
				_request.keywords.Add(keyword);
				return this;
			}

			public Builder SetGender(Gender gender)
			{
				_request.gender = gender;
				return this;
			}

			public Builder SetBirthday(DateTime birthday)
			{
				_request.birthday = birthday;
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				_request.childDirected = tagForChildDirectedTreatment;
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				_request.extras[key] = value;
				return this;
			}

			public AdRequest Build()
			{
				// Build hands back the builder's one request, so later builder calls still change
				// it; the plugin's Build makes a new AdRequest each time.
				return _request;
			}
		}
	}
}
