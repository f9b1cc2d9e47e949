/*
 * XML-serializable data classes for server addresses and configuration sets. Address writes Id and
 * IsDefault as XML attributes and Port and Url as child elements. The two configuration containers
 * share one shape: a Version element plus a Configurations array whose items are written as
 * Configuration elements. Each container starts with an empty array, so the array is not null
 * right after construction.
 */
using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
using Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Wrapper.PlatformApi;
using System;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Dto
{
  [Serializable]
  public class Address
  {
    private int _id;
    private bool _isDefault;
    private int _port;
    private string url;

    [XmlAttribute("id")]
    public int Id
    {
      get
      {
        return this._id;
      }
      set
      {
        this._id = value;
      }
    }

    [XmlAttribute("isDefault")]
    public bool IsDefault
    {
      get
      {
        return this._isDefault;
      }
      set
      {
        this._isDefault = value;
      }
    }

    [XmlElement("Port")]
    public int Port
    {
      get
      {
        return this._port;
      }
      set
      {
        this._port = value;
      }
    }

    [XmlElement("Url")]
    public string Url
    {
      get
      {
        return this.url;
      }
      set
      {
        this.url = value;
      }
    }

    public override string ToString()
    {
      // Produces a one-line summary. For example, Id 1, Url host, Port 443 and not default gives
      // "Id: 1 ,Url: host ,Port: 443 ,IsDefault: False", and a null Url leaves an empty gap.
      return $"Id: {this.Id} ,Url: {this.Url} ,Port: {this.Port} ,IsDefault: {this.IsDefault}";
    }
  }

  [Serializable]
  public class CustomConfigurations
  {
    private Configuration[] configurations;
    private string version;

    [XmlArray("Configurations")]
    [XmlArrayItem("Configuration", typeof (Configuration))]
    public Configuration[] Configurations
    {
      get
      {
        return this.configurations;
      }
      set
      {
        this.configurations = value;
      }
    }

    [XmlElement("Version")]
    public string Version
    {
      get
      {
        return this.version;
      }
      set
      {
        this.version = value;
      }
    }

    /// <summary>
    /// The array starts empty rather than null, so enumerating Configurations on a new instance
    /// yields nothing instead of throwing.
    /// </summary>
    public CustomConfigurations()
    {
      this.configurations = new Configuration[0];
    }
  }

  /// <summary>
  /// With no name given, the root element takes the class name, DefaultConfigurations.
  /// </summary>
  [XmlRoot]
    [Serializable]
    public class DefaultConfigurations
    {
      private Configuration[] configurations;
      private string version;

      [XmlArray("Configurations")]
      [XmlArrayItem("Configuration", typeof(Configuration))]
      public Configuration[] Configurations
      {
        get
        {
          return this.configurations;
        }
        set
        {
          this.configurations = value;
        }
      }

      [XmlElement("Version")]
      public string Version
      {
        get
        {
          return this.version;
        }
        set
        {
          this.version = value;
        }
      }

      public DefaultConfigurations()
      {
        this.configurations = new Configuration[0];
      }
    }

}
