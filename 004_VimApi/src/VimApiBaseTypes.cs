// Base data and fault types that the generated web-service types in this folder derive from.
// Written in the same generated style; members are only those that are used.
namespace VimApi {
    using System;
    using System.Xml.Serialization;

    /// <summary>
    ///Root of the data objects exchanged with the server. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomizationIpGenerator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProxyServiceEndpointSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VimFault))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class DynamicData {
        
        public DynamicData() {
        }
    }

    /// <summary>
    ///Base of the faults the server reports. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogBundlingFailed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LeaseFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidLogin))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidLocale))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidEvent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidAffinitySettingFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InsufficientResourcesFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostPowerOpFailed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostConnectFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostConfigFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EVCConfigFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DasConfigFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomizationFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConcurrentAccess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotAccessLocalSource))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AuthMinimumAdminPermission))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AlreadyUpgraded))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MigrationFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidDatastore))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class VimFault : DynamicData {
        
        public VimFault() {
        }
    }

    /// <summary>
    ///Base of the faults about a file. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkCopyFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IncorrectFileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileNotWritable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileNotFound))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileLocked))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileAlreadyExists))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotDeleteFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotCreateFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotAccessFile))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class FileFault : VimFault {
        
        public FileFault() {
        }
    }

    /// <summary>
    ///Base of the faults about the host platform's configuration. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PatchIntegrityError))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvalidBundle))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class PlatformConfigFault : HostConfigFault {
        
        public PlatformConfigFault() {
        }
    }

    /// <summary>
    ///Base of the faults that block a migration. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CannotModifyConfigCpuRequirements))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class MigrationFault : VimFault {
        
        public MigrationFault() {
        }
    }

    /// <summary>
    ///Base of the faults about a datastore that cannot be used. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InaccessibleDatastore))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DatastoreNotWritableOnHost))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidDatastore : VimFault {
        
        public InvalidDatastore() {
        }
    }

    /// <summary>
    ///A datastore cannot be written from the host. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SwapDatastoreNotWritableOnHost))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class DatastoreNotWritableOnHost : InvalidDatastore {
        
        public DatastoreNotWritableOnHost() {
        }
    }

    /// <summary>
    ///The host lacks the capacity asked for. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InsufficientPerCpuCapacity))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InsufficientHostCapacityFault : InsufficientResourcesFault {
        
        public InsufficientHostCapacityFault() {
        }
    }

    /// <summary>
    ///Base of the proxy service endpoint specifications. </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProxyServiceTunnelSpec))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProxyServiceServiceSpec))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class ProxyServiceEndpointSpec : DynamicData {
        
        public ProxyServiceEndpointSpec() {
        }
    }
}
