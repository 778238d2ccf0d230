/*
 * Lazily creates one shared instance of an empty sealed class, guarded by a lock so threads racing
 * on first access get the same object.
 */
using System;
using System.Media;
using System.Resources;
using System.Windows.Forms;

namespace EvvaVel
{
    public sealed class GlobalsBRAVATIX
    {
        private static volatile GlobalsBRAVATIX _Instance;
        private static object syncRoot = new Object();
        public static GlobalsBRAVATIX Instance
        { 
            get 
            {
                if (_Instance == null)
                 {
                    lock (syncRoot)
                    {
                        // Checked again after locking, since another thread may have created it
                        // while this one waited.
                        if (_Instance == null)
                         _Instance = new GlobalsBRAVATIX();
                    }
                 }
                 return _Instance;
             }
        }

        GlobalsBRAVATIX()
        {
        }
    }
}
