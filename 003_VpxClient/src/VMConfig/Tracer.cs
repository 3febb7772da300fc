/*
 * Holds tracing hooks. TraceCall and TraceTodo have empty bodies. GetCallerName builds an indented
 * "Type::Method" label for the method two frames up, and indents it by how much deeper the stack
 * is than a baseline kept in sOffset.
 */
using System;
using System.Diagnostics;
using VpxClient;

namespace VpxClient.VMConfig {

    /// <summary>
    /// Tracing hooks for currently executing methods.
    /// </summary>
    public class Tracer 
    {
        private static int sOffset = -1;
        
        /// <summary>
        /// Calls to this method are dropped from builds where DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")] 
        public static void TraceCall() {
        }
        public static void TraceTodo( string what ) {
        }


        /// <summary>
        /// Returns a name based on the current stack frame.
        /// </summary>
        private static string GetCallerName() {
            int callerFrame = 2;
            System.Diagnostics.StackTrace currentTrace = new System.Diagnostics.StackTrace( callerFrame );
            
            // determine the indentation offset based on the trace depth
            int totalCountOfFrames = currentTrace.FrameCount;
            // The first call sets the baseline, and a shallower stack lowers it. For example, 10
            // frames on the first call sets sOffset to 10 with indent 0, and a later 13 frames
            // gives 6 spaces.
            if ( -1 == sOffset ) {
                sOffset = totalCountOfFrames;
            }
            totalCountOfFrames -= sOffset;
            if ( totalCountOfFrames < 0 ) {
                sOffset += totalCountOfFrames;
                totalCountOfFrames = 0;
            }
            System.Diagnostics.StackFrame callingFrame = new System.Diagnostics.StackFrame( callerFrame );
            System.Reflection.MethodBase callingMethod = callingFrame.GetMethod();

            string name = callingMethod.Name;
            string parent = new string( ' ', totalCountOfFrames * 2 ) + callingMethod.ReflectedType.Name;

            return String.Format( "{0:s}::{1:s}", parent, name );
		}
	}
}
