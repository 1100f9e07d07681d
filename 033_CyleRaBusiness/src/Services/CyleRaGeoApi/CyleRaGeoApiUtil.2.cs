/*
 * Builds a Refit client for the geo API over a fresh HttpClient whose base address and X-API-Key
 * header come from CyleRaGeoApiConstant, with JSON settings that skip null values and embed no
 * type names.
 */
using System;
using CyleRa.Model;
using Refit;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CyleRa.Business.Services.CyleRaGeoAPI
{
    public static class CyleRaGeoApiUtil
	{
		public static ICyleRaGeoApi GetCyleRaGeoApiProvider()
		{
			var serviceHttpClient = GetHttpClient(new HttpClientHandler());

			return RestService.For<ICyleRaGeoApi>(serviceHttpClient, new RefitSettings
			{
				JsonSerializerSettings = new JsonSerializerSettings
				{
					TypeNameHandling = TypeNameHandling.None,
					NullValueHandling = NullValueHandling.Ignore,
					Error = (sender, e) => {}
				}
			});
		}

		static HttpClient GetHttpClient(HttpClientHandler messageHandler)
		{
			var href = CyleRaGeoApiConstant.BaseUrl;
			var token = CyleRaGeoApiConstant.ApiToken;

			// Passing false means disposing this client leaves the handler undisposed.
			var client = new HttpClient(messageHandler, false)
			{
				BaseAddress = new Uri(href),
				DefaultRequestHeaders =
				{
					{ "X-API-Key", token }
				}
			};

			return client;
		}
	}
}
