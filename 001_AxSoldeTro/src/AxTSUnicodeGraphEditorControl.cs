/*
 * Hosts a COM graph-editor control inside Windows Forms and exposes its properties, methods and
 * events as ordinary .NET members. AxHost creates the control, and AttachInterfaces then stores
 * its TSGraphEditor interface in ocx. Every wrapper member checks that reference first and throws
 * InvalidActiveXStateException while it is null. CreateSink connects a multicaster object to the
 * editor's event interface, and the internal Raise methods pass each event on to the matching
 * public .NET event. Shorter overloads supply fixed default arguments, some through a direct call
 * and some by building an argument array and invoking the editor's method through reflection.
 */
namespace AxSoldeTro {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Drawing;
    
    
    /// <summary>
    ///     AxHost wrapper class for the com object SoldeTro.TSGraphEditor
    ///     
    /// </summary>
    [DefaultEvent("leftMouseDownOnObject")]
    [DefaultProperty("hWnd")]
    [AxHost.Clsid("{39344399-fef9-467e-835e-b994b021deb6}")]
    [DesignTimeVisible(true)]
    public class AxTSUnicodeGraphEditorControl : AxHost {
        
        /// <summary>
        /// Typed reference to the editor's COM interface, assigned only in AttachInterfaces. It
        /// stays null until then, and for good if the object returned by GetOcx cannot be cast to
        /// TSGraphEditor. Every property and method below tests it before doing anything else.
        /// </summary>
        private SoldeTro.TSGraphEditor ocx;
        
        /// <summary>
        /// Event sink built in CreateSink with a reference to this control and registered with the
        /// editor's connection point for _DTSGraphEditorEvents. Keeping it in a field keeps the
        /// object reachable for as long as the connection is open.
        /// </summary>
        private AxTSUnicodeGraphEditorControlEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle for the event connection made in CreateSink. DetachSink calls Disconnect on it so
        /// the editor stops calling the sink. It is still null if CreateSink never ran, or failed
        /// before the assignment.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Passes the class ID as a string to AxHost, which creates the ActiveX object later as the
        /// host's state advances. The ocx field is not yet set when this constructor returns, so no
        /// member of this class can be used from inside it.
        /// </summary>
        public AxTSUnicodeGraphEditorControl() : 
                base("39344399-fef9-467e-835e-b994b021deb6") {
            // Registers AboutBox as the handler for AxHost's About command. Showing the about box
            // from the host therefore goes through the same null-checked forwarding as every other
            // method.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        ///     The graph editor's graph display.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743808)]
        public virtual SoldeTro.TSGraphDisplay graphDisplay {
            // Returns the editor's display object as it is. Each read goes back to the COM object,
            // and this wrapper keeps no cached copy.
            get {
                // Every member of this class opens with this guard. While ocx is null, the call
                // throws InvalidActiveXStateException naming the member and saying whether it was
                // a property get, a property set or a method call, rather than a
                // NullReferenceException.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("graphDisplay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.graphDisplay;
            }
        }
        
        /// <summary>
        ///     The graph being displayed in the editor which can change.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743809)]
        public virtual SoldeTro.TSGraph mainDisplayGraph {
            // Reads the graph the editor reports as its main display graph. Unlike graphDisplay,
            // this property also has a setter.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("mainDisplayGraph", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.mainDisplayGraph;
            }
            // Forwards the new graph without validation. A null value is passed on as it is, and
            // the editor decides what happens then.
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("mainDisplayGraph", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.mainDisplayGraph = value;
            }
        }
        
        /// <summary>
        ///     The selected graph.
        /// </summary>
        [DispId(1610743811)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSGraph selectedGraph {
            // Read-only here: there is no setter, so callers cannot assign a selected graph
            // through this control.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("selectedGraph", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.selectedGraph;
            }
        }
        
        /// <summary>
        ///     Determines which tool is active. The tool manager is also used to change tool behavior for a
        ///     particular tool.
        /// </summary>
        [DispId(1610743812)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSToolManager toolManager {
            // Returns the editor's tool manager object without wrapping it, so calls made on the
            // returned reference go to that COM object directly.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("toolManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.toolManager;
            }
            // Replaces the editor's tool manager object with the one supplied, forwarded without
            // checks.
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("toolManager", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.toolManager = value;
            }
        }
        
        /// <summary>
        /// Read-only forward of the editor's range model. Like the other complex objects here, it
        /// is hidden from the property grid and is never written into designer code.
        /// </summary>
        [DispId(1610743814)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSRangeModel rangeModel {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("rangeModel", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.rangeModel;
            }
        }
        
        /// <summary>
        ///     Determines how graph objects are located and sized within the active display.
        /// </summary>
        [DispId(1610743815)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSTransform transform {
            // Read-only: the wrapper returns the editor's transform object but gives no way to
            // replace it.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("transform", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.transform;
            }
        }
        
        /// <summary>
        /// Get and set forward to the editor's display preferences object. displayPreferencesDialog
        /// further down is a separate property holding the dialog object.
        /// </summary>
        [DispId(1610743816)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSDisplayPreferences displayPreferences {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("displayPreferences", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.displayPreferences;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("displayPreferences", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.displayPreferences = value;
            }
        }
        
        /// <summary>
        /// Write-only: there is no getter, so the current value cannot be read back through this
        /// control. Callers that need it must track what they set.
        /// </summary>
        [DispId(1610743818)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Boolean updateImmediatelyOnScroll {
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("updateImmediatelyOnScroll", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.updateImmediatelyOnScroll = value;
            }
        }
        
        /// <summary>
        /// Also write-only. The Boolean is forwarded unchanged, and because there is no getter the
        /// caller has to remember the value it set.
        /// </summary>
        [DispId(1610743844)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Boolean disableMouseMoveEvents {
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("disableMouseMoveEvents", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.disableMouseMoveEvents = value;
            }
        }
        
        /// <summary>
        ///     Keeps track of the graphs opened by the editor.
        /// </summary>
        [DispId(1610743846)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSGraphManager graphManager {
            // Get and set of the graph manager object. The setter swaps in a whole new manager
            // object rather than changing the contents of the current one.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("graphManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.graphManager;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("graphManager", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.graphManager = value;
            }
        }
        
        /// <summary>
        ///     Creates tools and graph objects.
        /// </summary>
        [DispId(1610743856)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSObjectFactory factory {
            // Get and set forward to the editor's factory object, with no checks on the value
            // assigned.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("factory", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.factory;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("factory", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.factory = value;
            }
        }
        
        /// <summary>
        ///     The Windows handle of the graph editor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        [DispId(0)]
        public virtual int hWnd {
            // DispId(0) is the COM default-member id, and the class's DefaultProperty attribute
            // also names hWnd, so it is the default on both the COM side and the designer side.
            // The handle comes back as a 32-bit int rather than an IntPtr, so any conversion is
            // left to the caller.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hWnd;
            }
        }
        
        /// <summary>
        /// This property has no Browsable(false), so it stays browsable in the property grid. Its
        /// value is never written into designer code because serialization is hidden. It returns
        /// whatever object the editor hands back.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743861)]
        public virtual System.Object nothingVariant {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("nothingVariant", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.nothingVariant;
            }
        }
        
        /// <summary>
        ///     Sets an external object inspector window.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        [DispId(1610743863)]
        public virtual int externalObjectInspector {
            // Write-only property that takes a window handle as a 32-bit int and passes it
            // straight on. Nothing here checks that the handle refers to a window.
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("externalObjectInspector", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.externalObjectInspector = value;
            }
        }
        
        /// <summary>
        ///     Sets an external overview window.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        [DispId(1610743864)]
        public virtual int externalOverviewWindow {
            // Same pattern as externalObjectInspector: a write-only int handle forwarded with no
            // conversion or checks.
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("externalOverviewWindow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.externalOverviewWindow = value;
            }
        }
        
        /// <summary>
        ///     Customizable interface for modifying the layout.
        /// </summary>
        [DispId(1610743865)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSLayoutPropertiesDialog layoutPropertiesDialog {
            // Get and set of the layout properties dialog object. The setter replaces the editor's
            // dialog object with the one given.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("layoutPropertiesDialog", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.layoutPropertiesDialog;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("layoutPropertiesDialog", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.layoutPropertiesDialog = value;
            }
        }
        
        /// <summary>
        ///     Controls which graph objects display in the object inspector control.
        /// </summary>
        [DispId(1610743867)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSObjectInspector objectInspector {
            // Get and set forward to the editor's object inspector object, unchanged in both
            // directions.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("objectInspector", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.objectInspector;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("objectInspector", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.objectInspector = value;
            }
        }
        
        /// <summary>
        ///     Customizable interface for changing layout constraints.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743869)]
        public virtual SoldeTro.TSLayoutConstraintsDialog layoutConstraintsDialog {
            // Get and set of the layout constraints dialog object, forwarded unchanged.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("layoutConstraintsDialog", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.layoutConstraintsDialog;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("layoutConstraintsDialog", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.layoutConstraintsDialog = value;
            }
        }
        
        /// <summary>
        ///     Provides an UI for navigating around the graph.
        /// </summary>
        [DispId(1610743871)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSOverviewWindow overviewWindow {
            // Get and set of the overview window object. Compare externalOverviewWindow above,
            // which takes a raw int handle instead of an object.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("overviewWindow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.overviewWindow;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("overviewWindow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.overviewWindow = value;
            }
        }
        
        /// <summary>
        ///     Customizable interface for changing display preferences.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743873)]
        public virtual SoldeTro.TSDisplayPreferencesDialog displayPreferencesDialog {
            // Get and set of the display preferences dialog object, kept apart from the
            // displayPreferences data object above.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("displayPreferencesDialog", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.displayPreferencesDialog;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("displayPreferencesDialog", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.displayPreferencesDialog = value;
            }
        }
        
        /// <summary>
        /// Read-only int returned straight from the editor. The wrapper does not turn it into a
        /// handle type or a control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        [DispId(1610743884)]
        public virtual int toolTipControl {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("toolTipControl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.toolTipControl;
            }
        }
        
        /// <summary>
        ///     When set to true, disables warnings when deleting a graph object.  The
        ///     subsequent confirm deletes dialog box will not appear.
        /// </summary>
        [DispId(1610743895)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Boolean disableWarningOnDelete {
            // Browsable, so it shows in the property grid, but hidden from designer serialization.
            // A value chosen in the designer is therefore not written to the form's code and must
            // be set at run time instead.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("disableWarningOnDelete", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.disableWarningOnDelete;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("disableWarningOnDelete", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.disableWarningOnDelete = value;
            }
        }
        
        /// <summary>
        ///     Control that performs cut and paste operations.
        /// </summary>
        [DispId(1610743897)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSCutCopyPasteControl cutCopyPasteControl {
            // Get and set of the cut, copy and paste object, forwarded without checks.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("cutCopyPasteControl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.cutCopyPasteControl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("cutCopyPasteControl", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.cutCopyPasteControl = value;
            }
        }
        
        /// <summary>
        ///     Determines whether the graph editor receives keystroke events.
        /// </summary>
        [DispId(1610743900)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Boolean catchAllKeys {
            // Gets the same browsable-but-not-serialized treatment as disableWarningOnDelete. Set
            // it in code once the control exists, because the designer will not persist it.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("catchAllKeys", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.catchAllKeys;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("catchAllKeys", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.catchAllKeys = value;
            }
        }
        
        /// <summary>
        /// Get and set of a graph object that is separate from mainDisplayGraph and selectedGraph
        /// above. Each of the three is its own call to the editor, and the wrapper keeps no link
        /// between them.
        /// </summary>
        [DispId(1610743902)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SoldeTro.TSGraph graph {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("graph", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.graph;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("graph", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.graph = value;
            }
        }
        
        /// <summary>
        ///     Determines whether key events are passed to the graph editor during a
        ///     drag operation.
        /// </summary>
        [DispId(1610743905)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Boolean enableKeyEventsDuringDrag {
            // Browsable but not serialized. The value is read from the editor and written to it on
            // every access, never stored here.
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("enableKeyEventsDuringDrag", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.enableKeyEventsDuringDrag;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("enableKeyEventsDuringDrag", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.enableKeyEventsDuringDrag = value;
            }
        }
        
        /// <summary>
        /// Get and set of a string forwarded to the editor. It is browsable but hidden from
        /// serialization, like the other plain-value properties here.
        /// </summary>
        [DispId(1610743910)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.String licenseErrorText {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("licenseErrorText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.licenseErrorText;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("licenseErrorText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.licenseErrorText = value;
            }
        }
        
        /// <summary>
        /// Each public event matches one editor event. It is fired only through its internal Raise
        /// method at the end of this class, and that method does nothing when the event has no
        /// subscribers.
        /// </summary>
        public event _DTSGraphEditorEvents_leftMouseDownOnObjectEventHandler leftMouseDownOnObject;
        
        public event _DTSGraphEditorEvents_leftMouseUpOnObjectEventHandler leftMouseUpOnObject;
        
        public event _DTSGraphEditorEvents_rightMouseDownOnObjectEventHandler rightMouseDownOnObject;
        
        public event _DTSGraphEditorEvents_rightMouseUpOnObjectEventHandler rightMouseUpOnObject;
        
        public event _DTSGraphEditorEvents_doubleClickOnObjectEventHandler doubleClickOnObject;
        
        public event _DTSGraphEditorEvents_mouseMoveOnObjectEventHandler mouseMoveOnObject;
        
        public event _DTSGraphEditorEvents_layoutPropertyChangeEventHandler layoutPropertyChange;
        
        public event _DTSGraphEditorEvents_preLayoutEventHandler preLayout;
        
        public event _DTSGraphEditorEvents_postLayoutEventHandler postLayout;
        
        public event _DTSGraphEditorEvents_preSelectEventHandler preSelect;
        
        public event _DTSGraphEditorEvents_postSelectEventHandler postSelect;
        
        public event _DTSGraphEditorEvents_preScrollZoomEventHandler preScrollZoom;
        
        public event _DTSGraphEditorEvents_postScrollZoomEventHandler postScrollZoom;
        
        public event _DTSGraphEditorEvents_postDrawMarqueeEventHandler postDrawMarquee;
        
        public event _DTSGraphEditorEvents_switchToStandardToolEventHandler switchToStandardTool;
        
        public event _DTSGraphEditorEvents_dialogCloseEventHandler dialogClose;
        
        public event _DTSGraphEditorEvents_postAddObjectEventHandler postAddObject;
        
        public event _DTSGraphEditorEvents_preAddEdgeEventHandler preAddEdge;
        
        public event _DTSGraphEditorEvents_preDeleteObjectEventHandler preDeleteObject;
        
        public event _DTSGraphEditorEvents_postDeleteObjectsEventHandler postDeleteObjects;
        
        public event _DTSGraphEditorEvents_postPasteEventHandler postPaste;
        
        public event _DTSGraphEditorEvents_preTransferObjectsEventHandler preTransferObjects;
        
        public event _DTSGraphEditorEvents_postTransferObjectsEventHandler postTransferObjects;
        
        public event _DTSGraphEditorEvents_preMoveObjectsEventHandler preMoveObjects;
        
        public event _DTSGraphEditorEvents_postMoveObjectsEventHandler postMoveObjects;
        
        public event _DTSGraphEditorEvents_preResizeObjectEventHandler preResizeObject;
        
        public event _DTSGraphEditorEvents_postResizeObjectEventHandler postResizeObject;
        
        public event _DTSGraphEditorEvents_preReconnectEdgeEventHandler preReconnectEdge;
        
        public event _DTSGraphEditorEvents_postReconnectEdgeEventHandler postReconnectEdge;
        
        public event _DTSGraphEditorEvents_postDropObjectsEventHandler postDropObjects;
        
        public event _DTSGraphEditorEvents_graphBoundsChangeEventHandler graphBoundsChange;
        
        public event _DTSGraphEditorEvents_readDataEventHandler readData;
        
        public event _DTSGraphEditorEvents_writeDataEventHandler writeData;
        
        public event _DTSGraphEditorEvents_postInPlaceEditEventHandler postInPlaceEdit;
        
        public event _DTSGraphEditorEvents_OLEDragDropEventHandler OLEDragDrop;
        
        public event _DTSGraphEditorEvents_OLEDragEnterEventHandler OLEDragEnter;
        
        /// <summary>
        /// Uses the standard EventHandler and EventArgs because its Raise method carries no
        /// event-specific data.
        /// </summary>
        public event System.EventHandler OLEDragLeave;
        
        public event _DTSGraphEditorEvents_OLEDragOverEventHandler OLEDragOver;
        
        /// <summary>
        /// The Event suffix on the key and mouse events keeps them apart from the KeyDown,
        /// KeyPress, KeyUp, MouseDown, MouseMove and MouseUp events this class inherits from
        /// Control.
        /// </summary>
        public event _DTSGraphEditorEvents_KeyDownEventHandler KeyDownEvent;
        
        public event _DTSGraphEditorEvents_KeyPressEventHandler KeyPressEvent;
        
        public event _DTSGraphEditorEvents_KeyUpEventHandler KeyUpEvent;
        
        public event _DTSGraphEditorEvents_MouseDownEventHandler MouseDownEvent;
        
        public event _DTSGraphEditorEvents_MouseMoveEventHandler MouseMoveEvent;
        
        public event _DTSGraphEditorEvents_MouseUpEventHandler MouseUpEvent;
        
        /// <summary>
        /// Parameterless overload: fills the four arguments of the overload below with true, true
        /// and the two help file names, then calls the editor's method through reflection instead
        /// of calling it directly.
        /// </summary>
        public virtual void loadPrintSetupDialog() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadPrintSetupDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The array order must match the editor's parameter order: showHelpButton,
            // showContextHelpButton, helpFileName, contextHelpFileName, as in the four-argument
            // overload below.
            object[] paramsArray = new object[4];
            paramsArray[0] = true;
            paramsArray[1] = true;
            paramsArray[2] = "tsedialog.chm";
            paramsArray[3] = "tsedialog.hlp";
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            // GetMethod finds the method by name on the TSGraphEditor interface type. A renamed or
            // missing interface member therefore fails only at run time, never at compile time.
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("loadPrintSetupDialog");
            // Invoke runs the method on ocx with the boxed arguments. Any exception thrown by the
            // editor reaches the caller wrapped in a TargetInvocationException, unlike with the
            // direct-call overload.
            targetMethod.Invoke(ocx, temp);
        }
        
        /// <summary>
        /// Direct call with caller-supplied help settings. No argument is checked here, so null
        /// file names reach the editor as null.
        /// </summary>
        public virtual void loadPrintSetupDialog(System.Boolean showHelpButton, System.Boolean showContextHelpButton, string helpFileName, string contextHelpFileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadPrintSetupDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.loadPrintSetupDialog(showHelpButton, showContextHelpButton, helpFileName, contextHelpFileName);
        }
        
        /// <summary>
        /// Parameterless overload that builds the arguments for the full overload below and invokes
        /// the editor's method by reflection. The defaults are: help buttons on, the entire graph
        /// at actual size on 1 column by 1 row of pages, and caption "Untitled" in color 0 at
        /// bottom centre. They also set border on, margin 0.5, border width 1, border color 0, crop
        /// marks and page numbers on, and background and grid off.
        /// </summary>
        public virtual void loadPrintSetupDialogWithDefaults() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadPrintSetupDialogWithDefaults", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Element types must match the full overload's parameters, because reflection only
            // widens boxed primitives and never narrows them. So 0.5 and 1d are doubles for the
            // margin size and border width, while the plain 1 and 0 literals are ints for the page
            // counts and colors.
            object[] paramsArray = new object[21];
            paramsArray[0] = true;
            paramsArray[1] = true;
            paramsArray[2] = "tsedialog.chm";
            paramsArray[3] = "tsedialog.hlp";
            // These two enum values fill defaultPrintArea and defaultScaleBy, the fifth and sixth
            // parameters of the full overload.
            paramsArray[4] = SoldeTro.TSPrintArea.TS_PRINT_ENTIRE_GRAPH;
            paramsArray[5] = SoldeTro.TSPrintScaleBy.TS_SCALE_BY_ACTUALSIZE;
            // Slots 6 and 7 are defaultNumberOfPageColumns and defaultNumberOfPageRows, so the
            // default is one page across by one page down.
            paramsArray[6] = 1;
            paramsArray[7] = 1;
            paramsArray[8] = true;
            paramsArray[9] = "Untitled";
            paramsArray[10] = 0;
            // Slot 12 is defaultCaptionPosition. Slots 13 to 15 that follow are
            // defaultPrintBorder, defaultMarginSize and defaultBorderWidth, in that order.
            paramsArray[12] = SoldeTro.TSPrintCaptionPosition.TS_CAPTION_POSITION_BOTTOMCENTER;
            paramsArray[13] = true;
            paramsArray[14] = 0.5;
            paramsArray[15] = 1d;
            paramsArray[16] = 0;
            // Slots 17 to 20 are crop marks, page numbers, background and grid. With true, true,
            // false, false, only the first two are printed by default.
            paramsArray[17] = true;
            paramsArray[18] = true;
            paramsArray[19] = false;
            paramsArray[20] = false;
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("loadPrintSetupDialogWithDefaults");
            // As in loadPrintSetupDialog, the call resolves by name at run time and wraps any
            // editor exception in TargetInvocationException.
            targetMethod.Invoke(ocx, temp);
        }
        
        /// <summary>
        /// Full overload that forwards all of its values directly. Only defaultCaptionLogFont needs
        /// converting; every other argument is passed as given.
        /// </summary>
        public virtual void loadPrintSetupDialogWithDefaults(bool showHelpButton, bool showContextHelpButton, System.String helpFileName, System.String contextHelpFileName, SoldeTro.TSPrintArea defaultPrintArea, SoldeTro.TSPrintScaleBy defaultScaleBy, int defaultNumberOfPageColumns, int defaultNumberOfPageRows, bool defaultPrintCaption, string defaultCaption, int defaultCaptionColor, System.Drawing.Font defaultCaptionLogFont, SoldeTro.TSPrintCaptionPosition defaultCaptionPosition, bool defaultPrintBorder, double defaultMarginSize, double defaultBorderWidth, int defaultBorderColor, bool defaultPrintCropMarks, bool defaultPrintPageNumbers, bool defaultPrintBackground, bool defaultPrintGrid) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadPrintSetupDialogWithDefaults", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Converts the .NET Font into a COM font object with AxHost.GetIFontFromFont and casts
            // it to stdole.StdFont, the type the editor's method takes for the caption font.
            stdole.StdFont defaultCaptionLogFont_cast = ((stdole.StdFont)(AxHost.GetIFontFromFont(defaultCaptionLogFont)));
            this.ocx.loadPrintSetupDialogWithDefaults(showHelpButton, showContextHelpButton, helpFileName, contextHelpFileName, defaultPrintArea, defaultScaleBy, defaultNumberOfPageColumns, defaultNumberOfPageRows, defaultPrintCaption, defaultCaption, defaultCaptionColor, defaultCaptionLogFont_cast, defaultCaptionPosition, defaultPrintBorder, defaultMarginSize, defaultBorderWidth, defaultBorderColor, defaultPrintCropMarks, defaultPrintPageNumbers, defaultPrintBackground, defaultPrintGrid);
        }
        
        /// <summary>
        /// Direct call with no arguments, and there is no overload with defaults.
        /// </summary>
        public virtual void loadSystemPrintDialog() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadSystemPrintDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.loadSystemPrintDialog();
        }
        
        /// <summary>
        /// Parameterless overload that invokes the editor by reflection with an empty initial file
        /// name, both help buttons on and the two help file names. It returns the editor's string
        /// result.
        /// </summary>
        public virtual System.String loadSaveAsImageDialog() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadSaveAsImageDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[5];
            paramsArray[0] = "";
            paramsArray[1] = true;
            paramsArray[2] = true;
            paramsArray[3] = "tsedialog.chm";
            paramsArray[4] = "tsedialog.hlp";
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("loadSaveAsImageDialog");
            // Invoke returns object, so the result is cast to string. A null return from the
            // editor comes back as null.
            string returnItem = ((string)(targetMethod.Invoke(ocx, temp)));
            return returnItem;
        }
        
        /// <summary>
        /// Direct call that returns the editor's string unchanged. Errors from the editor are not
        /// wrapped, unlike in the reflection overload above.
        /// </summary>
        public virtual System.String loadSaveAsImageDialog(string initialFilename, System.Boolean showHelpButton, System.Boolean showContextHelpButton, System.String helpFileName, System.String contextHelpFileName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadSaveAsImageDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.loadSaveAsImageDialog(initialFilename, showHelpButton, showContextHelpButton, helpFileName, contextHelpFileName);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes -999999 and 999999 as the min and max arguments of the editor
        /// call. buffer is passed by ref, so the editor can both read it and replace the caller's
        /// string. The Boolean result is the editor's own return value.
        /// </summary>
        public virtual System.Boolean loadInputDialog(string caption, string prompt, ref string buffer, SoldeTro.TSInputDialogType dialogType) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadInputDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.loadInputDialog(caption, prompt, ref buffer, dialogType, -999999, 999999);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload with caller-chosen bounds. min and max are forwarded unchecked, so a min
        /// above max reaches the editor exactly as given.
        /// </summary>
        public virtual System.Boolean loadInputDialog(string caption, string prompt, ref string buffer, SoldeTro.TSInputDialogType dialogType, System.Double min, System.Double max) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("loadInputDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.loadInputDialog(caption, prompt, ref buffer, dialogType, min, max);
            return returnItem;
        }
        
        /// <summary>
        /// Target of the delegate registered in the constructor, and also callable directly. It
        /// throws like every other member if the editor is not yet attached.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// key and modKeys are both ref arguments, so the editor can overwrite the caller's
        /// variables with the binding it holds for the given action.
        /// </summary>
        public virtual void getQuickKey(SoldeTro.TSQuickKeyAction action, ref int key, ref SoldeTro.TSModKey modKeys) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getQuickKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.getQuickKey(action, ref key, ref modKeys);
        }
        
        /// <summary>
        /// Forwards the action, key code and modifier keys as given. setAlternateQuickKey below
        /// takes the same three arguments.
        /// </summary>
        public virtual void setQuickKey(SoldeTro.TSQuickKeyAction action, int key, SoldeTro.TSModKey modKeys) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setQuickKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setQuickKey(action, key, modKeys);
        }
        
        /// <summary>
        /// Takes the same arguments as setQuickKey but forwards them to the editor's alternate-key
        /// method.
        /// </summary>
        public virtual void setAlternateQuickKey(SoldeTro.TSQuickKeyAction action, int key, SoldeTro.TSModKey modKeys) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setAlternateQuickKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setAlternateQuickKey(action, key, modKeys);
        }
        
        /// <summary>
        /// Pairs with setToolTipInitialDelayTime below. The wrapper stores nothing, so every call
        /// reads the editor's current value.
        /// </summary>
        public virtual int getToolTipInitialDelayTime() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getToolTipInitialDelayTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnItem = this.ocx.getToolTipInitialDelayTime();
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the int unchanged. No range check happens here, so a negative value still
        /// reaches the editor.
        /// </summary>
        public virtual void setToolTipInitialDelayTime(int milliseconds) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setToolTipInitialDelayTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setToolTipInitialDelayTime(milliseconds);
        }
        
        /// <summary>
        /// Returns a TSRect object from the editor, while setToolTipMargins takes four separate
        /// ints. Reading and writing the margins therefore use different shapes.
        /// </summary>
        public virtual SoldeTro.TSRect getToolTipMargins() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getToolTipMargins", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSRect returnItem = this.ocx.getToolTipMargins();
            return returnItem;
        }
        
        /// <summary>
        /// The four ints are forwarded in left, top, right, bottom order. Reordering them here
        /// would change which side receives which margin.
        /// </summary>
        public virtual void setToolTipMargins(int left, int top, int right, int bottom) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setToolTipMargins", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setToolTipMargins(left, top, right, bottom);
        }
        
        /// <summary>
        /// Plain forward of the editor's current maximum width, paired with setToolTipMaxWidth.
        /// </summary>
        public virtual int getToolTipMaxWidth() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getToolTipMaxWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnItem = this.ocx.getToolTipMaxWidth();
            return returnItem;
        }
        
        /// <summary>
        /// Forwards maxWidth with no checks; zero and negative values reach the editor as they are.
        /// </summary>
        public virtual void setToolTipMaxWidth(int maxWidth) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setToolTipMaxWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setToolTipMaxWidth(maxWidth);
        }
        
        /// <summary>
        /// Returns the background color as an int, the same type setToolTipBkColor accepts, so a
        /// value read here can be passed back unchanged.
        /// </summary>
        public virtual int getToolTipBkColor() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getToolTipBkColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnItem = this.ocx.getToolTipBkColor();
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the int color unchanged; the wrapper does not convert it from or to
        /// System.Drawing.Color.
        /// </summary>
        public virtual void setToolTipBkColor(int backgroundColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setToolTipBkColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setToolTipBkColor(backgroundColor);
        }
        
        /// <summary>
        /// Returns the text color as an int, the same type setToolTipTextColor takes.
        /// </summary>
        public virtual int getToolTipTextColor() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getToolTipTextColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnItem = this.ocx.getToolTipTextColor();
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the int color unchanged, with no conversion.
        /// </summary>
        public virtual void setToolTipTextColor(int textColor) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setToolTipTextColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setToolTipTextColor(textColor);
        }
        
        /// <summary>
        /// Forwards with no arguments. What is deleted, and whether a confirmation is shown, is
        /// decided by the editor; disableWarningOnDelete is the property that reaches that setting.
        /// </summary>
        public virtual void deleteSelected() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("deleteSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.deleteSelected();
        }
        
        /// <summary>
        /// Passes the graph object and the TSPoint straight to the editor with no null checks.
        /// </summary>
        public virtual void inPlaceTextEdit(SoldeTro.TSGraphObject graphObject, SoldeTro.TSPoint logicalPoint) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("inPlaceTextEdit", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.inPlaceTextEdit(graphObject, logicalPoint);
        }
        
        /// <summary>
        /// Returns the editor's answer for the given feature. Nothing is cached, so each call asks
        /// the editor again.
        /// </summary>
        public virtual System.Boolean checkLicense(SoldeTro.TSLicenseFeature featureName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("checkLicense", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.checkLicense(featureName);
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the key string and returns nothing. Its effect can be checked afterwards with
        /// checkLicense.
        /// </summary>
        public virtual void addLicense(string keyString) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("addLicense", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.addLicense(keyString);
        }
        
        /// <summary>
        /// Forwards with no arguments and returns nothing.
        /// </summary>
        public virtual void clearLicenses() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("clearLicenses", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.clearLicenses();
        }
        
        /// <summary>
        /// Returns the editor's version string. This is the first of four string getters, each a
        /// direct forward.
        /// </summary>
        public virtual string getVersionString() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getVersionString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.getVersionString();
            return returnItem;
        }
        
        /// <summary>
        /// Returns the editor's build string unchanged.
        /// </summary>
        public virtual string getBuildString() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getBuildString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.getBuildString();
            return returnItem;
        }
        
        /// <summary>
        /// Returns the editor's tier string unchanged.
        /// </summary>
        public virtual string getTierString() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getTierString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.getTierString();
            return returnItem;
        }
        
        /// <summary>
        /// Returns the editor's track string unchanged.
        /// </summary>
        public virtual string getTrackString() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getTrackString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.getTrackString();
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes image width and height 0, selectedObjectsOnly false, and 0
        /// for both biBits and biCompression. The (short) casts match the Int16 type of those last
        /// two parameters.
        /// </summary>
        public virtual SoldeTro.TSSaveImageErrorCode saveAsBMP(string fileName, SoldeTro.TSRect logicalGraphRect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsBMP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSSaveImageErrorCode returnItem = this.ocx.saveAsBMP(fileName, logicalGraphRect, 0, 0, false, ((short)(0)), ((short)(0)));
            return returnItem;
        }
        
        /// <summary>
        /// Full overload forwarded as given. The returned TSSaveImageErrorCode is the only signal
        /// of success or failure, because nothing here throws on a failed save.
        /// </summary>
        public virtual SoldeTro.TSSaveImageErrorCode saveAsBMP(string fileName, SoldeTro.TSRect logicalGraphRect, int imageWidth, int imageHeight, bool selectedObjectsOnly, System.Int16 biBits, System.Int16 biCompression) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsBMP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSSaveImageErrorCode returnItem = this.ocx.saveAsBMP(fileName, logicalGraphRect, imageWidth, imageHeight, selectedObjectsOnly, biBits, biCompression);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes width and height 0, selectedObjectsOnly false and a quality
        /// of (short)100.
        /// </summary>
        public virtual SoldeTro.TSSaveImageErrorCode saveAsJPG(string fileName, SoldeTro.TSRect logicalGraphRect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSSaveImageErrorCode returnItem = this.ocx.saveAsJPG(fileName, logicalGraphRect, 0, 0, false, ((short)(100)));
            return returnItem;
        }
        
        /// <summary>
        /// Full overload. qualityPercent is an Int16 and is not checked against 0 to 100 here.
        /// </summary>
        public virtual SoldeTro.TSSaveImageErrorCode saveAsJPG(string fileName, SoldeTro.TSRect logicalGraphRect, int imageWidth, int imageHeight, bool selectedObjectsOnly, System.Int16 qualityPercent) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSSaveImageErrorCode returnItem = this.ocx.saveAsJPG(fileName, logicalGraphRect, imageWidth, imageHeight, selectedObjectsOnly, qualityPercent);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload invoked by reflection. It passes width and height 0, selectedObjectsOnly
        /// false, quality 100, image attributes "border=0", empty map attributes, area attributes
        /// "target=_blank" and addHTTP true. The editor's string result is returned.
        /// </summary>
        public virtual string saveAsJPGWithHTML(string fileName, SoldeTro.TSRect logicalGraphRect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsJPGWithHTML", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[10];
            paramsArray[0] = fileName;
            paramsArray[1] = logicalGraphRect;
            paramsArray[2] = 0;
            paramsArray[3] = 0;
            paramsArray[4] = false;
            // The explicit short cast matters here. The value is boxed into object, and reflection
            // will not narrow a boxed int to the Int16 qualityPercent parameter.
            paramsArray[5] = ((short)(100));
            paramsArray[6] = "border=0";
            paramsArray[7] = "";
            paramsArray[8] = "target=_blank";
            paramsArray[9] = true;
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("saveAsJPGWithHTML");
            // Invoke returns object, so the result is cast to string. An editor exception reaches
            // the caller as a TargetInvocationException.
            string returnItem = ((string)(targetMethod.Invoke(ocx, temp)));
            return returnItem;
        }
        
        /// <summary>
        /// Full overload that calls the editor directly with every attribute string supplied by the
        /// caller.
        /// </summary>
        public virtual string saveAsJPGWithHTML(string fileName, SoldeTro.TSRect logicalGraphRect, int imageWidth, int imageHeight, bool selectedObjectsOnly, System.Int16 qualityPercent, string imageAttributes, string mapAttributes, string areaAttributes, bool addHTTP) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsJPGWithHTML", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.saveAsJPGWithHTML(fileName, logicalGraphRect, imageWidth, imageHeight, selectedObjectsOnly, qualityPercent, imageAttributes, mapAttributes, areaAttributes, addHTTP);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload invoked by reflection. It passes width and height 0, selectedObjectsOnly
        /// false, transparent true and an empty description.
        /// </summary>
        public virtual SoldeTro.TSSaveImageErrorCode saveAsEMF(string fileName, SoldeTro.TSRect logicalGraphRect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsEMF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[7];
            paramsArray[0] = fileName;
            paramsArray[1] = logicalGraphRect;
            paramsArray[2] = 0;
            paramsArray[3] = 0;
            paramsArray[4] = false;
            paramsArray[5] = true;
            paramsArray[6] = "";
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("saveAsEMF");
            // Invoke returns the enum boxed as object, and the cast unboxes it back to
            // TSSaveImageErrorCode.
            SoldeTro.TSSaveImageErrorCode returnItem = ((SoldeTro.TSSaveImageErrorCode)(targetMethod.Invoke(ocx, temp)));
            return returnItem;
        }
        
        /// <summary>
        /// Full overload forwarded as given, and the editor's error code is returned.
        /// </summary>
        public virtual SoldeTro.TSSaveImageErrorCode saveAsEMF(string fileName, SoldeTro.TSRect logicalGraphRect, int imageWidth, int imageHeight, bool selectedObjectsOnly, bool transparent, string emfDescription) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("saveAsEMF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSSaveImageErrorCode returnItem = this.ocx.saveAsEMF(fileName, logicalGraphRect, imageWidth, imageHeight, selectedObjectsOnly, transparent, emfDescription);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes width and height 0, selectedObjectsOnly true,
        /// enhancedMetafile false and transparent true. Unlike the short save overloads, which pass
        /// false, this copies only the selection by default.
        /// </summary>
        public virtual System.Boolean copyToClipboard(SoldeTro.TSRect logicalGraphRect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("copyToClipboard", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.copyToClipboard(logicalGraphRect, 0, 0, true, false, true);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload where the caller controls the selection, the metafile format and
        /// transparency. The Boolean comes straight from the editor.
        /// </summary>
        public virtual System.Boolean copyToClipboard(SoldeTro.TSRect logicalGraphRect, int imageWidth, int imageHeight, bool selectedObjectsOnly, bool enhancedMetafile, bool transparent) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("copyToClipboard", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.copyToClipboard(logicalGraphRect, imageWidth, imageHeight, selectedObjectsOnly, enhancedMetafile, transparent);
            return returnItem;
        }
        
        /// <summary>
        /// Passes the rectangle and graph unchanged and returns the editor's TSDList.
        /// </summary>
        public virtual SoldeTro.TSDList buildListTouchingRect(SoldeTro.TSRect rect, SoldeTro.TSGraph graph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("buildListTouchingRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSDList returnItem = this.ocx.buildListTouchingRect(rect, graph);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes deep as false. The other short hit-test overloads below
        /// (graphObjectAtPoint, labelAtPoint, nodeAtPoint, connectorAtPoint) follow the same
        /// pattern.
        /// </summary>
        public virtual SoldeTro.TSEdge edgeAtPoint(int x, int y, SoldeTro.TSGraph startGraph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("edgeAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSEdge returnItem = this.ocx.edgeAtPoint(x, y, startGraph, false);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload. x and y are forwarded as ints with no coordinate conversion in the
        /// wrapper.
        /// </summary>
        public virtual SoldeTro.TSEdge edgeAtPoint(System.Int32 x, System.Int32 y, SoldeTro.TSGraph startGraph, bool deep) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("edgeAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSEdge returnItem = this.ocx.edgeAtPoint(x, y, startGraph, deep);
            return returnItem;
        }
        
        /// <summary>
        /// Takes only x and y, with no start graph or deep flag, and has no second overload.
        /// </summary>
        public virtual SoldeTro.TSGraph graphAtPoint(int x, int y) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("graphAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSGraph returnItem = this.ocx.graphAtPoint(x, y);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes deep as false and returns the editor's TSGraphObject.
        /// </summary>
        public virtual SoldeTro.TSGraphObject graphObjectAtPoint(int x, int y, SoldeTro.TSGraph startGraph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("graphObjectAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSGraphObject returnItem = this.ocx.graphObjectAtPoint(x, y, startGraph, false);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload with a caller-chosen deep flag, forwarded directly.
        /// </summary>
        public virtual SoldeTro.TSGraphObject graphObjectAtPoint(System.Int32 x, System.Int32 y, SoldeTro.TSGraph startGraph, bool deep) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("graphObjectAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSGraphObject returnItem = this.ocx.graphObjectAtPoint(x, y, startGraph, deep);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes deep as false and returns the editor's TSLabel.
        /// </summary>
        public virtual SoldeTro.TSLabel labelAtPoint(int x, int y, SoldeTro.TSGraph startGraph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("labelAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSLabel returnItem = this.ocx.labelAtPoint(x, y, startGraph, false);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload for labels with a caller-chosen deep flag.
        /// </summary>
        public virtual SoldeTro.TSLabel labelAtPoint(System.Int32 x, System.Int32 y, SoldeTro.TSGraph startGraph, bool deep) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("labelAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSLabel returnItem = this.ocx.labelAtPoint(x, y, startGraph, deep);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes deep as false and returns the editor's TSNode.
        /// </summary>
        public virtual SoldeTro.TSNode nodeAtPoint(int x, int y, SoldeTro.TSGraph startGraph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("nodeAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSNode returnItem = this.ocx.nodeAtPoint(x, y, startGraph, false);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload for nodes with a caller-chosen deep flag.
        /// </summary>
        public virtual SoldeTro.TSNode nodeAtPoint(System.Int32 x, System.Int32 y, SoldeTro.TSGraph startGraph, bool deep) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("nodeAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSNode returnItem = this.ocx.nodeAtPoint(x, y, startGraph, deep);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes deep as false and returns the editor's TSConnector.
        /// </summary>
        public virtual SoldeTro.TSConnector connectorAtPoint(int x, int y, SoldeTro.TSGraph startGraph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("connectorAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSConnector returnItem = this.ocx.connectorAtPoint(x, y, startGraph, false);
            return returnItem;
        }
        
        /// <summary>
        /// Full overload for connectors with a caller-chosen deep flag.
        /// </summary>
        public virtual SoldeTro.TSConnector connectorAtPoint(System.Int32 x, System.Int32 y, SoldeTro.TSGraph startGraph, bool deep) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("connectorAtPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSConnector returnItem = this.ocx.connectorAtPoint(x, y, startGraph, deep);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload that passes false for immediateUpdate. invalidateDeviceRect and
        /// invalidateLogicalRect default the same way.
        /// </summary>
        public virtual void invalidate() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("invalidate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.invalidate(false);
        }
        
        /// <summary>
        /// Forwards the caller's immediateUpdate flag directly.
        /// </summary>
        public virtual void invalidate(bool immediateUpdate) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("invalidate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.invalidate(immediateUpdate);
        }
        
        /// <summary>
        /// Short overload for a device-space rectangle that passes false for immediateUpdate.
        /// </summary>
        public virtual void invalidateDeviceRect(SoldeTro.TSRect rect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("invalidateDeviceRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.invalidateDeviceRect(rect, false);
        }
        
        /// <summary>
        /// Full overload for a device-space rectangle.
        /// </summary>
        public virtual void invalidateDeviceRect(SoldeTro.TSRect rect, bool immediateUpdate) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("invalidateDeviceRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.invalidateDeviceRect(rect, immediateUpdate);
        }
        
        /// <summary>
        /// Short overload for a logical rectangle that passes false for immediateUpdate. It differs
        /// from invalidateDeviceRect only in which editor method receives the rectangle.
        /// </summary>
        public virtual void invalidateLogicalRect(SoldeTro.TSRect logicalRect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("invalidateLogicalRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.invalidateLogicalRect(logicalRect, false);
        }
        
        /// <summary>
        /// Full overload for a logical rectangle.
        /// </summary>
        public virtual void invalidateLogicalRect(SoldeTro.TSRect logicalRect, bool immediateUpdate) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("invalidateLogicalRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.invalidateLogicalRect(logicalRect, immediateUpdate);
        }
        
        /// <summary>
        /// Returns the editor's TSPoint from a call that takes no arguments.
        /// </summary>
        public virtual SoldeTro.TSPoint devicePoint() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("devicePoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSPoint returnItem = this.ocx.devicePoint();
            return returnItem;
        }
        
        /// <summary>
        /// Returns the editor's TSPoint from its logicalPoint method, which also takes no
        /// arguments.
        /// </summary>
        public virtual SoldeTro.TSPoint logicalPoint() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("logicalPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            SoldeTro.TSPoint returnItem = this.ocx.logicalPoint();
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the two doubles as given.
        /// </summary>
        public virtual void centerPageAt(double x, double y) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("centerPageAt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.centerPageAt(x, y);
        }
        
        /// <summary>
        /// Forwards with no arguments.
        /// </summary>
        public virtual void fitInWindow() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("fitInWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.fitInWindow();
        }
        
        /// <summary>
        /// x and y are ref arguments. The editor overwrites the caller's variables, and the values
        /// passed in are sent to it as well.
        /// </summary>
        public virtual void getPageCenter(ref double x, ref double y) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getPageCenter", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.getPageCenter(ref x, ref y);
        }
        
        /// <summary>
        /// Forwards the dx and dy offsets as doubles, unchanged.
        /// </summary>
        public virtual void scrollBy(double dx, double dy) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("scrollBy", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.scrollBy(dx, dy);
        }
        
        /// <summary>
        /// Short overload that passes true for fitRangeToGraph. The invalidate methods, by
        /// contrast, default their flag to false.
        /// </summary>
        public virtual void updateScrollRanges() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("updateScrollRanges", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.updateScrollRanges(true);
        }
        
        /// <summary>
        /// Forwards the caller's fitRangeToGraph flag.
        /// </summary>
        public virtual void updateScrollRanges(bool fitRangeToGraph) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("updateScrollRanges", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.updateScrollRanges(fitRangeToGraph);
        }
        
        /// <summary>
        /// The editor's zoomLevel result is cast to double before it is returned.
        /// </summary>
        public virtual double zoomLevel() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("zoomLevel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double returnItem = ((double)(this.ocx.zoomLevel()));
            return returnItem;
        }
        
        /// <summary>
        /// Inside this method the parameter zoomLevel hides the zoomLevel method above, so the call
        /// passes the parameter's value.
        /// </summary>
        public virtual void zoom(double zoomLevel) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("zoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.zoom(zoomLevel);
        }
        
        /// <summary>
        /// Forwards the rectangle unchanged.
        /// </summary>
        public virtual void zoomToRect(SoldeTro.TSRect rect) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("zoomToRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.zoomToRect(rect);
        }
        
        /// <summary>
        /// Forwards with no arguments.
        /// </summary>
        public virtual void blinkSelectedObjects() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("blinkSelectedObjects", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.blinkSelectedObjects();
        }
        
        /// <summary>
        /// Forwards the TSMouseEventType value unchanged.
        /// </summary>
        public virtual void sendMouseEvent(SoldeTro.TSMouseEventType eventType) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("sendMouseEvent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.sendMouseEvent(eventType);
        }
        
        /// <summary>
        /// Passes the int color and returns the editor's Boolean answer.
        /// </summary>
        public virtual bool isTransparent(int color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("isTransparent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.isTransparent(color);
            return returnItem;
        }
        
        /// <summary>
        /// color is passed by ref, so the editor can rewrite the caller's variable in place.
        /// </summary>
        public virtual void makeOpaque(ref int color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("makeOpaque", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.makeOpaque(ref color);
        }
        
        /// <summary>
        /// Same ref pattern as makeOpaque: the caller's color variable can be changed by the
        /// editor.
        /// </summary>
        public virtual void makeTransparent(ref int color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("makeTransparent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.makeTransparent(ref color);
        }
        
        /// <summary>
        /// Short overload that passes TS_SCROLLBAR_BOTH and true, so both bars are enabled.
        /// </summary>
        public virtual void enableScrollBars() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("enableScrollBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.enableScrollBars(SoldeTro.TSScrollBarType.TS_SCROLLBAR_BOTH, true);
        }
        
        /// <summary>
        /// Full overload. Passing false for bEnable goes through the same call as enabling.
        /// </summary>
        public virtual void enableScrollBars(SoldeTro.TSScrollBarType scrollBarType, bool bEnable) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("enableScrollBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.enableScrollBars(scrollBarType, bEnable);
        }
        
        /// <summary>
        /// Queries TS_SCROLLBAR_BOTH. What the result means when only one bar is enabled is decided
        /// by the editor.
        /// </summary>
        public virtual bool isScrollBarEnabled() {
            // Direct call to the editor, so errors are not wrapped the way they are in the
            // reflection-based overloads.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("isScrollBarEnabled", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.isScrollBarEnabled(SoldeTro.TSScrollBarType.TS_SCROLLBAR_BOTH);
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the given scroll bar type and returns the editor's result.
        /// </summary>
        public virtual bool isScrollBarEnabled(SoldeTro.TSScrollBarType scrollBarType) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("isScrollBarEnabled", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnItem = this.ocx.isScrollBarEnabled(scrollBarType);
            return returnItem;
        }
        
        /// <summary>
        /// Short overload invoked by reflection with an empty document title and both dialogs set
        /// to true.
        /// </summary>
        public virtual void printGraph() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("printGraph", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = "";
            paramsArray[1] = true;
            paramsArray[2] = true;
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("printGraph");
            // No return value is read, but editor exceptions still surface as
            // TargetInvocationException.
            targetMethod.Invoke(ocx, temp);
        }
        
        /// <summary>
        /// Full overload forwarded directly with the caller's title and dialog flags.
        /// </summary>
        public virtual void printGraph(string documentTitle, bool showPrintDialog, bool showProgressDialog) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("printGraph", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.printGraph(documentTitle, showPrintDialog, showProgressDialog);
        }
        
        /// <summary>
        /// Short overload invoked by reflection. It passes the caller's window title, an empty
        /// document title and canMoveParent true.
        /// </summary>
        public virtual void printPreview(System.String windowTitle) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("printPreview", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[3];
            paramsArray[0] = windowTitle;
            paramsArray[1] = "";
            paramsArray[2] = true;
            object[] temp = paramsArray;
            System.Type targetType = typeof(SoldeTro.TSGraphEditor);
            System.Reflection.MethodInfo targetMethod = targetType.GetMethod("printPreview");
            // Resolves printPreview by name at run time, like the other reflection overloads.
            targetMethod.Invoke(ocx, temp);
        }
        
        /// <summary>
        /// Full overload forwarded directly.
        /// </summary>
        public virtual void printPreview(string windowTitle, string documentTitle, bool canMoveParent) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("printPreview", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.printPreview(windowTitle, documentTitle, canMoveParent);
        }
        
        /// <summary>
        /// Returns the editor's application name string.
        /// </summary>
        public virtual string getAppName() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("getAppName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnItem = this.ocx.getAppName();
            return returnItem;
        }
        
        /// <summary>
        /// Forwards the string unchanged, including null.
        /// </summary>
        public virtual void setAppName(string appName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setAppName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setAppName(appName);
        }
        
        /// <summary>
        /// Forwards the Boolean to the editor; whether it pairs with a later call to re-enable is
        /// up to the caller.
        /// </summary>
        public virtual void setRedraw(bool redraw) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("setRedraw", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setRedraw(redraw);
        }
        
        /// <summary>
        /// AxHost calls this when the control's events are to be hooked up. It relies on ocx having
        /// been set by AttachInterfaces, since ocx is the event source passed to the cookie. Any
        /// exception is caught and dropped: properties and methods still work, but no editor events
        /// then reach the public events.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxTSUnicodeGraphEditorControlEventMulticaster(this);
                // ConnectionPointCookie looks up the editor's connection point for
                // _DTSGraphEditorEvents and registers the sink on it. If the source is null or the
                // sink does not implement that interface, the constructor throws and the catch
                // below ignores it.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SoldeTro._DTSGraphEditorEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Disconnect unregisters the sink from the editor. When cookie is null because CreateSink
        /// failed, the resulting exception is caught here as well.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the ActiveX object AxHost created, and the cast stores it as
        /// TSGraphEditor. If the cast throws, the exception is dropped and ocx stays null, so every
        /// member of this class then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((SoldeTro.TSGraphEditor)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Each Raise method checks the event for subscribers and, if there are any, calls them
        /// with the sender and event object it received. The sender is passed through unchanged, so
        /// it is whatever the caller supplies and not necessarily this control.
        /// </summary>
        internal void RaiseOnleftMouseDownOnObject(object sender, _DTSGraphEditorEvents_leftMouseDownOnObjectEvent e) {
            if ((this.leftMouseDownOnObject != null)) {
                this.leftMouseDownOnObject(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern for leftMouseUpOnObject; the event object is passed on without being copied
        /// or changed.
        /// </summary>
        internal void RaiseOnleftMouseUpOnObject(object sender, _DTSGraphEditorEvents_leftMouseUpOnObjectEvent e) {
            if ((this.leftMouseUpOnObject != null)) {
                this.leftMouseUpOnObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to rightMouseDownOnObject subscribers, or does nothing if there are none.
        /// </summary>
        internal void RaiseOnrightMouseDownOnObject(object sender, _DTSGraphEditorEvents_rightMouseDownOnObjectEvent e) {
            if ((this.rightMouseDownOnObject != null)) {
                this.rightMouseDownOnObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to rightMouseUpOnObject subscribers with the original sender and event object.
        /// </summary>
        internal void RaiseOnrightMouseUpOnObject(object sender, _DTSGraphEditorEvents_rightMouseUpOnObjectEvent e) {
            if ((this.rightMouseUpOnObject != null)) {
                this.rightMouseUpOnObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to doubleClickOnObject subscribers.
        /// </summary>
        internal void RaiseOndoubleClickOnObject(object sender, _DTSGraphEditorEvents_doubleClickOnObjectEvent e) {
            if ((this.doubleClickOnObject != null)) {
                this.doubleClickOnObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to mouseMoveOnObject subscribers. disableMouseMoveEvents above is only passed
        /// to the editor; this method itself does no filtering.
        /// </summary>
        internal void RaiseOnmouseMoveOnObject(object sender, _DTSGraphEditorEvents_mouseMoveOnObjectEvent e) {
            if ((this.mouseMoveOnObject != null)) {
                this.mouseMoveOnObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to layoutPropertyChange subscribers.
        /// </summary>
        internal void RaiseOnlayoutPropertyChange(object sender, _DTSGraphEditorEvents_layoutPropertyChangeEvent e) {
            if ((this.layoutPropertyChange != null)) {
                this.layoutPropertyChange(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preLayout subscribers. preLayout and postLayout have separate handlers and
        /// argument types, and this class does not link the two.
        /// </summary>
        internal void RaiseOnpreLayout(object sender, _DTSGraphEditorEvents_preLayoutEvent e) {
            if ((this.preLayout != null)) {
                this.preLayout(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postLayout subscribers.
        /// </summary>
        internal void RaiseOnpostLayout(object sender, _DTSGraphEditorEvents_postLayoutEvent e) {
            if ((this.postLayout != null)) {
                this.postLayout(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preSelect subscribers with the editor's event object unchanged.
        /// </summary>
        internal void RaiseOnpreSelect(object sender, _DTSGraphEditorEvents_preSelectEvent e) {
            if ((this.preSelect != null)) {
                this.preSelect(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postSelect subscribers.
        /// </summary>
        internal void RaiseOnpostSelect(object sender, _DTSGraphEditorEvents_postSelectEvent e) {
            if ((this.postSelect != null)) {
                this.postSelect(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preScrollZoom subscribers.
        /// </summary>
        internal void RaiseOnpreScrollZoom(object sender, _DTSGraphEditorEvents_preScrollZoomEvent e) {
            if ((this.preScrollZoom != null)) {
                this.preScrollZoom(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postScrollZoom subscribers.
        /// </summary>
        internal void RaiseOnpostScrollZoom(object sender, _DTSGraphEditorEvents_postScrollZoomEvent e) {
            if ((this.postScrollZoom != null)) {
                this.postScrollZoom(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postDrawMarquee subscribers.
        /// </summary>
        internal void RaiseOnpostDrawMarquee(object sender, _DTSGraphEditorEvents_postDrawMarqueeEvent e) {
            if ((this.postDrawMarquee != null)) {
                this.postDrawMarquee(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to switchToStandardTool subscribers.
        /// </summary>
        internal void RaiseOnswitchToStandardTool(object sender, _DTSGraphEditorEvents_switchToStandardToolEvent e) {
            if ((this.switchToStandardTool != null)) {
                this.switchToStandardTool(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to dialogClose subscribers.
        /// </summary>
        internal void RaiseOndialogClose(object sender, _DTSGraphEditorEvents_dialogCloseEvent e) {
            if ((this.dialogClose != null)) {
                this.dialogClose(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postAddObject subscribers.
        /// </summary>
        internal void RaiseOnpostAddObject(object sender, _DTSGraphEditorEvents_postAddObjectEvent e) {
            if ((this.postAddObject != null)) {
                this.postAddObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preAddEdge subscribers. Any fields the handlers set on the event object stay
        /// on that same object.
        /// </summary>
        internal void RaiseOnpreAddEdge(object sender, _DTSGraphEditorEvents_preAddEdgeEvent e) {
            if ((this.preAddEdge != null)) {
                this.preAddEdge(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preDeleteObject subscribers, using the same object-passing pattern as the
        /// other pre events.
        /// </summary>
        internal void RaiseOnpreDeleteObject(object sender, _DTSGraphEditorEvents_preDeleteObjectEvent e) {
            if ((this.preDeleteObject != null)) {
                this.preDeleteObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postDeleteObjects subscribers.
        /// </summary>
        internal void RaiseOnpostDeleteObjects(object sender, _DTSGraphEditorEvents_postDeleteObjectsEvent e) {
            if ((this.postDeleteObjects != null)) {
                this.postDeleteObjects(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postPaste subscribers.
        /// </summary>
        internal void RaiseOnpostPaste(object sender, _DTSGraphEditorEvents_postPasteEvent e) {
            if ((this.postPaste != null)) {
                this.postPaste(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preTransferObjects subscribers.
        /// </summary>
        internal void RaiseOnpreTransferObjects(object sender, _DTSGraphEditorEvents_preTransferObjectsEvent e) {
            if ((this.preTransferObjects != null)) {
                this.preTransferObjects(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postTransferObjects subscribers.
        /// </summary>
        internal void RaiseOnpostTransferObjects(object sender, _DTSGraphEditorEvents_postTransferObjectsEvent e) {
            if ((this.postTransferObjects != null)) {
                this.postTransferObjects(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preMoveObjects subscribers.
        /// </summary>
        internal void RaiseOnpreMoveObjects(object sender, _DTSGraphEditorEvents_preMoveObjectsEvent e) {
            if ((this.preMoveObjects != null)) {
                this.preMoveObjects(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postMoveObjects subscribers.
        /// </summary>
        internal void RaiseOnpostMoveObjects(object sender, _DTSGraphEditorEvents_postMoveObjectsEvent e) {
            if ((this.postMoveObjects != null)) {
                this.postMoveObjects(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preResizeObject subscribers.
        /// </summary>
        internal void RaiseOnpreResizeObject(object sender, _DTSGraphEditorEvents_preResizeObjectEvent e) {
            if ((this.preResizeObject != null)) {
                this.preResizeObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postResizeObject subscribers.
        /// </summary>
        internal void RaiseOnpostResizeObject(object sender, _DTSGraphEditorEvents_postResizeObjectEvent e) {
            if ((this.postResizeObject != null)) {
                this.postResizeObject(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to preReconnectEdge subscribers.
        /// </summary>
        internal void RaiseOnpreReconnectEdge(object sender, _DTSGraphEditorEvents_preReconnectEdgeEvent e) {
            if ((this.preReconnectEdge != null)) {
                this.preReconnectEdge(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postReconnectEdge subscribers.
        /// </summary>
        internal void RaiseOnpostReconnectEdge(object sender, _DTSGraphEditorEvents_postReconnectEdgeEvent e) {
            if ((this.postReconnectEdge != null)) {
                this.postReconnectEdge(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postDropObjects subscribers.
        /// </summary>
        internal void RaiseOnpostDropObjects(object sender, _DTSGraphEditorEvents_postDropObjectsEvent e) {
            if ((this.postDropObjects != null)) {
                this.postDropObjects(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to graphBoundsChange subscribers.
        /// </summary>
        internal void RaiseOngraphBoundsChange(object sender, _DTSGraphEditorEvents_graphBoundsChangeEvent e) {
            if ((this.graphBoundsChange != null)) {
                this.graphBoundsChange(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to readData subscribers with the event object unchanged.
        /// </summary>
        internal void RaiseOnreadData(object sender, _DTSGraphEditorEvents_readDataEvent e) {
            if ((this.readData != null)) {
                this.readData(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to writeData subscribers with the event object unchanged.
        /// </summary>
        internal void RaiseOnwriteData(object sender, _DTSGraphEditorEvents_writeDataEvent e) {
            if ((this.writeData != null)) {
                this.writeData(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to postInPlaceEdit subscribers.
        /// </summary>
        internal void RaiseOnpostInPlaceEdit(object sender, _DTSGraphEditorEvents_postInPlaceEditEvent e) {
            if ((this.postInPlaceEdit != null)) {
                this.postInPlaceEdit(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to OLEDragDrop subscribers.
        /// </summary>
        internal void RaiseOnOLEDragDrop(object sender, _DTSGraphEditorEvents_OLEDragDropEvent e) {
            if ((this.OLEDragDrop != null)) {
                this.OLEDragDrop(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to OLEDragEnter subscribers.
        /// </summary>
        internal void RaiseOnOLEDragEnter(object sender, _DTSGraphEditorEvents_OLEDragEnterEvent e) {
            if ((this.OLEDragEnter != null)) {
                this.OLEDragEnter(sender, e);
            }
        }
        
        /// <summary>
        /// The only Raise method that takes plain EventArgs, matching the EventHandler type of
        /// OLEDragLeave.
        /// </summary>
        internal void RaiseOnOLEDragLeave(object sender, System.EventArgs e) {
            if ((this.OLEDragLeave != null)) {
                this.OLEDragLeave(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to OLEDragOver subscribers.
        /// </summary>
        internal void RaiseOnOLEDragOver(object sender, _DTSGraphEditorEvents_OLEDragOverEvent e) {
            if ((this.OLEDragOver != null)) {
                this.OLEDragOver(sender, e);
            }
        }
        
        /// <summary>
        /// Raises KeyDownEvent, not the KeyDown event inherited from Control; handlers on the
        /// inherited event are not called from here.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DTSGraphEditorEvents_KeyDownEvent e) {
            if ((this.KeyDownEvent != null)) {
                this.KeyDownEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises KeyPressEvent, separate from the KeyPress event inherited from Control.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, _DTSGraphEditorEvents_KeyPressEvent e) {
            if ((this.KeyPressEvent != null)) {
                this.KeyPressEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises KeyUpEvent, separate from the KeyUp event inherited from Control.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, _DTSGraphEditorEvents_KeyUpEvent e) {
            if ((this.KeyUpEvent != null)) {
                this.KeyUpEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises MouseDownEvent, separate from the MouseDown event inherited from Control.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DTSGraphEditorEvents_MouseDownEvent e) {
            if ((this.MouseDownEvent != null)) {
                this.MouseDownEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises MouseMoveEvent, separate from the MouseMove event inherited from Control.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DTSGraphEditorEvents_MouseMoveEvent e) {
            if ((this.MouseMoveEvent != null)) {
                this.MouseMoveEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises MouseUpEvent, separate from the MouseUp event inherited from Control.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DTSGraphEditorEvents_MouseUpEvent e) {
            if ((this.MouseUpEvent != null)) {
                this.MouseUpEvent(sender, e);
            }
        }
    }
}
