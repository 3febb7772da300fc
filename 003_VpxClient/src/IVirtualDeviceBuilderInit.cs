using VpxClient.VMConfig.HWzInternals;


/// <summary>
/// Setup is split from the constructor, so an implementor can be created before it has a context.
/// </summary>
internal interface IVirtualDeviceBuilderInit
{
   // Implementors need to do the rest of their initialization here rather
   // than their constructor.
   void AttachContext( IVirtualContext context );

   void Initialize();

}
