#region Using directives

using NLog;
using PostSharp.Aspects;
using System;
using System.Linq;

#endregion

namespace My.Aspects
{
    /// <summary>
    /// PostSharp serializes the aspect instance at build time and restores it at run time, so the
    /// type and its instance fields must be serializable.
    /// </summary>
    [Serializable]
    public sealed class TraceAttribute : OnMethodBoundaryAspect
    {
        #region Private data members
		
        private string methodName;
        private readonly string assembly;
        /// <summary>
        /// Indent shared by every traced method. Each entry adds 4 spaces and each exit (which also
        /// follows an exception) removes 4, so nested calls read as a tree. For example, a call two
        /// levels deep logs with 8 spaces.
        /// </summary>
        private static int m_iIndentLength = 0;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region 'CompileTimeInitialize' method

        /// <summary>
        /// Method executed only once (at compile time) to initialize the aspect.
        /// </summary>
        /// <param name="method">Method to which the current aspect is applied.</param>
        /// <param name="aspectInfo">Reserved for future usage.</param>
        public override void CompileTimeInitialize(
            System.Reflection.MethodBase method, AspectInfo aspectInfo)
        {
            this.methodName  =
                method.DeclaringType.FullName + "." + method.Name;
        }

        #endregion

        #region 'Assembly' property

        /// <summary>
        /// Assembly in which the current method is declared.
        /// </summary>
        public string Assembly
        {
            get { return this.assembly; }
        }

        #endregion

        #region 'TraceAttribute' constructors

        /// <summary>
        /// Initializes a new <see cref="TraceAttribute"/>.
        /// </summary>
        public TraceAttribute()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="TraceAttribute"/>.
        /// </summary>
        /// <param name="assembly">Assembly in which the current
        /// method is declared.</param>
        public TraceAttribute(string assembly)
        {
            this.assembly = assembly;
        }

        #endregion

        #region Overrided 'TraceAttribute' methods
        /// <summary>
        /// Method executed <b>before</b> the body of methods to which this aspect is applied.
        /// </summary>
        /// <param name="args">Method execution context.</param>
        public override void OnEntry( MethodExecutionArgs args )
        {
			string strIndent = "";
			int iLen, iIndex;
			Guid e;

			//Set first
			iLen = m_iIndentLength;
			for(iIndex=0; iIndex<iLen; iIndex++)
			{
				strIndent += " ";
			}
			e = Guid.NewGuid();
			logger.Trace(string.Format(strIndent + "Enter: {0}.{1}", args.Method.DeclaringType.Name, args.Method.Name), args.Arguments);
			args.MethodExecutionTag = e;
            m_iIndentLength += 4;
        }
        
		/// <summary>
        /// Method executed <b>after</b> the body of methods to which this aspect is applied,
        /// even when the method exists with an exception (this method is invoked from the
		/// <b>finally</b> block).
        /// </summary>
        /// <param name="args">Method execution context.</param>
        public override void OnExit( MethodExecutionArgs args )
        {
			string strIndent = "", strResult;
			int iLen, iIndex;

			//Reset first
            m_iIndentLength -= 4;
            // Clamp at zero so that an exit without a matching entry cannot leave the
            // counter negative and shift every later line.
            if (m_iIndentLength < 0)
            {
                m_iIndentLength = 0;
            }
			
			//Set first
			iLen = m_iIndentLength;
			for(iIndex=0; iIndex<iLen; iIndex++)
			{
				strIndent += " ";
			}

			// A null return value, including that of a void method, is written as "null/nothing".
			strResult = ((args.ReturnValue != null) ? args.ReturnValue.ToString() : "null/nothing");
			// The placeholders are out of order on purpose: {0} is the result, printed after the
			// method name.
			logger.Trace(string.Format(strIndent + "Exit:  {1}.{2}    RETURNS: {0}", strResult, args.Method.DeclaringType.Name, args.Method.Name), args.Arguments);
        }
		
        /// <summary>
        /// Logs at error level with the assembly given to the constructor. With the parameterless
        /// constructor Assembly is null, which string.Format writes as empty text.
        /// </summary>
        public override void OnException( MethodExecutionArgs args )
        {
            base.OnException( args );
            logger.ErrorException(string.Format("Assembly: {0}\r\nException at {1}.{2}",
                                                this.Assembly,
                                                args.Method.DeclaringType.Name,
                                                args.Method.Name),
                                        args.Exception);
        }
        #endregion
    }
}
