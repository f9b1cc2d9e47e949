/*
 * Builds runtime configuration objects from DTOs and picks the URI used to check a server.
 * PrepareDefaultConfiguration maps each ConfigurationDto by copying its parameters and addresses
 * and building its server check. For a default address, a region whose country list contains the
 * platform's country code replaces that address's Url and Port and supplies the server check
 * values. The country code is requested from the platform API and kept in systemLanguage for later
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
using Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Wrapper.PlatformApi;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Service
{
	internal class ConfigurationHandling : IConfigurationHandling
	{
		public ConfigurationHandling(IPlatformApi platformApi)
		{
			this.platformInstance = (platformApi ?? throw new ArgumentNullException("platformApi"));
		}

		/// <summary>
		/// A null source gives null. The Configurations list, and each entry's CustomParameters and
		/// Adresses, are enumerated without null checks, so they must be present.
		/// </summary>
		public DefaultConfigurations PrepareDefaultConfiguration(DefaultConfigurationsDto sourceConfigurations)
		{
			if (sourceConfigurations == null)
			{
				return null;
			}
			DefaultConfigurations defaultConfigurations = new DefaultConfigurations();
			List<Configuration> list = new List<Configuration>();
			foreach (ConfigurationDto configurationDto in sourceConfigurations.Configurations)
			{
				list.Add(new Configuration
				{
					Id = configurationDto.Id,
					Name = configurationDto.Name,
					AllowRedirect = configurationDto.AllowRedirect,
					CustomParameters = this.CopyParameters(configurationDto.CustomParameters),
					Adresses = this.PrepareAddresses(configurationDto.Adresses),
					ServerCheck = this.PrepareServerCheck(configurationDto)
				});
			}
			defaultConfigurations.Version = sourceConfigurations.Version;
			defaultConfigurations.Configurations = list.ToArray();
			return defaultConfigurations;
		}

		/// <summary>
		/// Precedence is an explicit ServerCheck Url, then the first selected address, then the
		/// first default address. For example, with an empty check Url, A default and B selected,
		/// B's Url is used.
		/// </summary>
		public Uri GetServerCheckUriFromConfiguration(Configuration configuration)
		{
			if (configuration.ServerCheck != null && !string.IsNullOrEmpty(configuration.ServerCheck.Url))
			{
				return new Uri(configuration.ServerCheck.Url);
			}
			foreach (CustomAddress customAddress in configuration.Adresses)
			{
				if (customAddress.IsSelected)
				{
					return new Uri(customAddress.Url);
				}
			}
			foreach (CustomAddress customAddress2 in configuration.Adresses)
			{
				if (customAddress2.IsDefault)
				{
					return new Uri(customAddress2.Url);
				}
			}
			throw new NetworkApplicationServerException("No ServerCheck/Address found");
		}

		private ServerCheck PrepareServerCheck(ConfigurationDto sourceConfiguration)
		{
			// An empty ServerCheck, not null, is returned when checking is unavailable.
			ServerCheck result = new ServerCheck();
			if (!this.IsServerCheckAvailable(sourceConfiguration))
			{
				return result;
			}
			// Only the first default address is searched for a region. When one matches, Type, Url
			// and ExpectedResponse all come from it; otherwise all three come from the
			// configuration's own check.
			CustomAddressDto sourceAddress = sourceConfiguration.Adresses?.FirstOrDefault((CustomAddressDto x) => x.IsDefault);
			RegionDto regionDataFromAddress = this.GetRegionDataFromAddress(sourceAddress);
			result.Type = ((regionDataFromAddress == null) ? sourceConfiguration.ServerCheck.Type : regionDataFromAddress.ServerCheck.Type);
			result.Url = ((regionDataFromAddress == null) ? sourceConfiguration.ServerCheck.Url : regionDataFromAddress.ServerCheck.Url);
			result.ExpectedResponse = ((regionDataFromAddress == null) ? sourceConfiguration.ServerCheck.ExpectedResponse : regionDataFromAddress.ServerCheck.ExpectedResponse);
			return result;
		}

		private bool IsServerCheckAvailable(ConfigurationDto configuration)
		{
			// ServerCheck itself must be non-null. A check counts only when it has a Url, an
			// ExpectedResponse and a Type other than NONE.
			return !string.IsNullOrEmpty(configuration.ServerCheck.Url) && !string.IsNullOrEmpty(configuration.ServerCheck.ExpectedResponse) && !configuration.ServerCheck.Type.Equals(ServerCheckType.NONE);
		}

		private CustomAddress[] PrepareAddresses(List<CustomAddressDto> sourceAddresses)
		{
			List<CustomAddress> list = new List<CustomAddress>();
			foreach (CustomAddressDto customAddressDto in sourceAddresses)
			{
				// Non-default addresses keep their own Url and Port; only a default address can be
				// overridden by a matching region.
				RegionDto regionDataFromAddress = customAddressDto.IsDefault ? this.GetRegionDataFromAddress(customAddressDto) : null;
				list.Add(new CustomAddress
				{
					Id = customAddressDto.Id,
					IsDefault = customAddressDto.IsDefault,
					IsAlternative = customAddressDto.IsAlternative,
					IsSelected = customAddressDto.IsSelected,
					Port = ((regionDataFromAddress == null) ? customAddressDto.Port : regionDataFromAddress.Port),
					Url = ((regionDataFromAddress == null) ? customAddressDto.Url : regionDataFromAddress.Url)
				});
			}
			return list.ToArray();
		}

		private RegionDto GetRegionDataFromAddress(CustomAddressDto sourceAddress)
		{
			if (sourceAddress == null)
			{
				return null;
			}
			List<RegionDto> regions = sourceAddress.Regions;
			if (regions == null)
			{
				return null;
			}
			// Returns the first region listing the platform's country code, or null when none
			// does. Each region's Countries must be non-null.
			return regions.FirstOrDefault((RegionDto x) => x.Countries.Contains(this.GetSystemLanguage()));
		}

		private CustomParameter[] CopyParameters(List<CustomParameterDto> parametersList)
		{
			List<CustomParameter> list = new List<CustomParameter>();
			foreach (CustomParameterDto customParameterDto in parametersList)
			{
				list.Add(new CustomParameter
				{
					Key = customParameterDto.Key,
					Value = customParameterDto.Value
				});
			}
			return list.ToArray();
		}

		private string GetSystemLanguage()
		{
			// An empty result from the platform is not cached, so the next call asks again.
			if (string.IsNullOrEmpty(this.systemLanguage))
			{
				this.systemLanguage = this.platformInstance.GetCountryIso();
				return this.systemLanguage;
			}
			return this.systemLanguage;
		}

		private readonly IPlatformApi platformInstance;

		private string systemLanguage = string.Empty;
	}
}
