using System;
using System.Threading;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager {
    class ExtensionInternalImpl : ExtensionInternal, Extension {
        /// <summary>
        /// The last object that was notified as the 'Context' object to plug-ins.
        /// Used to prevent notifying plug-ins of a false positive context change.
        /// </summary>
        private Object mLastNotifiedContext = null;

        /// <summary>
        /// The context the client is in. This may be a virtual object, as is the
        /// case with the AlarmPlaceHolder.
        /// This is delegated to by the Context property.
        /// </summary>
        private PluginContextInternal mPluginContext = null;

        /// <summary>
        /// The PluginContext to expose to Extension clients.
        /// </summary>
        PluginContext Extension.Context {
            get {
                return this.Context;
            }
        }

        /// <summary>
        /// Event triggered when this extension's context changes.
        /// </summary>
        public event PluginEvent ContextChanged;

        /// <summary>
        /// Event triggered when the client should 'activate' the current context.
        /// This is useful when a given plugin control provides a button of some sort,
        /// such as "Manage Storage" on the storage summary page, that will display
        /// another view when activated.
        /// </summary>
        public event PluginEvent Activated;

        /// <summary>
        /// A plugin can optionally provide a custom attribute key and value which will
        /// be associated with events initiated by the plug-in .
        /// This is a custom key-value pair that is primarily intended to associate
        /// string identifiers with one or more API calls made by the plug-in .
        /// </summary>
        public CustomAttributeInfo CustomAttribute {
            set {
                this.mCustomAttribute = value;
            }
            get {
                return mCustomAttribute;
            }
        }
        private CustomAttributeInfo mCustomAttribute = null;

        #region ExtensionInternal Implementation

        /// <summary>
        /// The context the client is in. This may be a virtual object, as is the
        /// case with the AlarmPlaceHolder.
        /// This is the object that will reflect to plug-ins and is scanned for
        /// 'dynamic feature' interfaces, see VMware.VIClient.Plugins.Extension.
        /// </summary>
        public PluginContextInternal Context {
            get {
                // For compatibility, if no context is set, assume one.
                if (mPluginContext == null) {
                    mPluginContext = new PluginContextImpl(this);
                }
                return mPluginContext;
            }
            set {
                // Reassigning the same instance is a no-op only when it is already bound to this
                // extension; otherwise it is re-bound and a change is notified.
                if (mPluginContext == value) {
                    // We don't really compare by value, rather by object identity.
                    if (value == null || value.AssociatedExtension == this) {
                        return;
                    }
                }

                mPluginContext = value;
                if (mPluginContext != null) {
                    mPluginContext.AssociatedExtension = this;
                }
                NotifyContextChange();
            }
        }

        /// <summary>
        /// Notify the client that the context has changed, that any plugins can
        /// update their view, etc.
        /// </summary>
        public void NotifyContextChange() {
            // Only the compare-and-record step is locked, so concurrent calls for the same object
            // raise ContextChanged once. Handlers run outside the lock. The comparison is by
            // reference.
            lock (this) {
                if (mPluginContext != null) {
                    if (mPluginContext.Object == mLastNotifiedContext) {
                        return;
                    }
                    mLastNotifiedContext = mPluginContext.Object;
                }
            }
            if (ContextChanged != null) {
                ContextChanged(this);
            }
            // Activation on a context change only happens when it was requested.
            if (NotifyActivationOnContextChange) {
                NotifyActivation();
            }
        }

        /// <summary>
        /// Specifies that when the context changes, NotifyActivation is
        /// invoked automatically.
        /// </summary>
        private bool mNotifyActivationOnContextChange = false;
        public bool NotifyActivationOnContextChange {
            get {
                return mNotifyActivationOnContextChange;
            }
            set {
                mNotifyActivationOnContextChange = value;
            }
        }

        /// <summary>
        /// Notify the client that the plugin should be activated. This is
        /// equivalent to the user clicking on a property view's button and that property
        /// view actually changing views.
        /// It is up to the client to decide how to activate the plugin extension, be it
        /// display it, run it in a separate thread, activate another tab, etc.
        /// </summary>
        public void NotifyActivation() {
            NotifyActivation(NotificationType.Blocking);
        }

        /// <summary>
        /// Notifies the client that what to do with the activation request.
        /// Depending on the specific type, the request may be blocking or
        /// non-blocking.
        /// </summary>
        /// <param name="type">The type of activation</param>
        public void NotifyActivation(NotificationType type) {
            // With no subscribers nothing is posted or invoked.
            if (Activated == null) {
                return;
            }
            switch (type) {
                case NotificationType.Async:
                    // Async posts to the calling thread's SynchronizationContext. The caller must
                    // be on a thread that has one, such as the Windows Forms UI thread, because
                    // Current is null elsewhere.
                    SynchronizationContext.Current.Post(delegate(Object obj) {
                        Activated(this); }, null);
                    break;
                // Blocking and any other type run the handlers synchronously on the caller's
                // thread.
                default:
                    Activated(this);
                    break;
            }
        }
        #endregion ExtensionInternal Implementation
    }
}
