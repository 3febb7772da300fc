namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CannotModifyConfigCpuRequirements : MigrationFault {
        
        public CannotModifyConfigCpuRequirements() {
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:internalvim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class LogBundlingFailed : VimFault {
        
        public LogBundlingFailed() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class LeaseFault : VimFault {
        
        public LeaseFault() {
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:internalvim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidState : VimFault {
        
        public InvalidState() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidLogin : VimFault {
        
        public InvalidLogin() {
        }
    }

    /// <summary>
    ///A certificate specified for SSPI authentication failed validation. </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidClientCertificate : InvalidLogin {
        
        public InvalidClientCertificate() {
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:internalvim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidLocale : VimFault {
        
        public InvalidLocale() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidEvent : VimFault {
        
        public InvalidEvent() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InaccessibleDatastore : InvalidDatastore {
        
        public InaccessibleDatastore() {
        }
    }

    /// <summary>
    ///None of the swap datastores on the host are writable and there is no host-local swap datastore. </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class SwapDatastoreNotWritableOnHost : DatastoreNotWritableOnHost {
        
        public SwapDatastoreNotWritableOnHost() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidAffinitySettingFault : VimFault {
        
        public InvalidAffinitySettingFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InsufficientResourcesFault : VimFault {
        
        public InsufficientResourcesFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidResourcePoolStructureFault : InsufficientResourcesFault {
        
        public InvalidResourcePoolStructureFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InsufficientPerCpuCapacity : InsufficientHostCapacityFault {
        
        public InsufficientPerCpuCapacity() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InsufficientFailoverResourcesFault : InsufficientResourcesFault {
        
        public InsufficientFailoverResourcesFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class HostPowerOpFailed : VimFault {
        
        public HostPowerOpFailed() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class WakeOnLanNotSupportedByVmotionNIC : HostPowerOpFailed {
        
        public WakeOnLanNotSupportedByVmotionNIC() {
        }
    }

    /// <summary>
    ///Vmotion interface not enabled for host </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class VmotionInterfaceNotEnabled : HostPowerOpFailed {
        
        public VmotionInterfaceNotEnabled() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class NoPeerHostFound : HostPowerOpFailed {
        
        public NoPeerHostFound() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class HostConnectFault : VimFault {
        
        public HostConnectFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class TooManyHosts : HostConnectFault {
        
        public TooManyHosts() {
        }
    }

    /// <summary>
    ///Do not have permission on host </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class NoPermissionOnHost : HostConnectFault {
        
        public NoPermissionOnHost() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class AgentInstallFailed : HostConnectFault {
        
        public AgentInstallFailed() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class HostConfigFault : VimFault {
        
        public HostConfigFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class PatchIntegrityError : PlatformConfigFault {
        
        public PatchIntegrityError() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class InvalidBundle : PlatformConfigFault {
        
        public InvalidBundle() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class NoVirtualNic : HostConfigFault {
        
        public NoVirtualNic() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class NoGateway : HostConfigFault {
        
        public NoGateway() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class DisableAdminNotSupported : HostConfigFault {
        
        public DisableAdminNotSupported() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class AdminNotDisabled : HostConfigFault {
        
        public AdminNotDisabled() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class AdminDisabled : HostConfigFault {
        
        public AdminDisabled() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class NetworkCopyFault : FileFault {
        
        public NetworkCopyFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class IncorrectFileType : FileFault {
        
        public IncorrectFileType() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class FileNotWritable : FileFault {
        
        public FileNotWritable() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class FileNotFound : FileFault {
        
        public FileNotFound() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class FileLocked : FileFault {
        
        public FileLocked() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class FileAlreadyExists : FileFault {
        
        public FileAlreadyExists() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CannotDeleteFile : FileFault {
        
        public CannotDeleteFile() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CannotCreateFile : FileFault {
        
        public CannotCreateFile() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CannotAccessFile : FileFault {
        
        public CannotAccessFile() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class EVCConfigFault : VimFault {
        
        public EVCConfigFault() {
        }
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="urn:internalvim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class HeterogenousHostsBlockingEVC : EVCConfigFault {
        
        public HeterogenousHostsBlockingEVC() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class DisconnectedHostsBlockingEVC : EVCConfigFault {
        
        public DisconnectedHostsBlockingEVC() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class ActiveVMsBlockingEVC : EVCConfigFault {
        
        public ActiveVMsBlockingEVC() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class DasConfigFault : VimFault {
        
        public DasConfigFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CustomizationFault : VimFault {
        
        public CustomizationFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class VolumeEditorError : CustomizationFault {
        
        public VolumeEditorError() {
        }
    }

    /// <summary>
    ///An unexpected error occurred in the guest OS customization. </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class UnexpectedCustomizationFault : CustomizationFault {
        
        public UnexpectedCustomizationFault() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class NoDisksToCustomize : CustomizationFault {
        
        public NoDisksToCustomize() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class MissingWindowsCustResources : CustomizationFault {
        
        public MissingWindowsCustResources() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class MissingLinuxCustResources : CustomizationFault {
        
        public MissingLinuxCustResources() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class LinuxVolumeNotClean : CustomizationFault {
        
        public LinuxVolumeNotClean() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class IpHostnameGeneratorError : CustomizationFault {
        
        public IpHostnameGeneratorError() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CustomizationPending : CustomizationFault {
        
        public CustomizationPending() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CannotDecryptPasswords : CustomizationFault {
        
        public CannotDecryptPasswords() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class ConcurrentAccess : VimFault {
        
        public ConcurrentAccess() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class CannotAccessLocalSource : VimFault {
        
        public CannotAccessLocalSource() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class AuthMinimumAdminPermission : VimFault {
        
        public AuthMinimumAdminPermission() {
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:internalvim25")]
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public class AlreadyUpgraded : VimFault {
        
        public AlreadyUpgraded() {
        }
    }
}
