/*
 * Nests a Style class in Resource whose static constructor has Android refresh resource ID values
 * before Style is first used.
 */
using System.CodeDom.Compiler;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Ixrolia.Droid
{
    public partial class Resource
    {

         public partial class Style
        {
             static Style()
            {
                // The runtime calls this once, before any Style member is first touched.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Being private, this constructor keeps code outside Style from creating instances.
            /// </summary>
            private Style()
            {
            }
        }
    }
}
