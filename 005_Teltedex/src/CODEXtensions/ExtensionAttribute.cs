using System;
using System.Runtime.CompilerServices;

namespace CODEXtensions
{
    /// <summary>Indicates that a method is an extension method, or that a class or assembly
    /// contains extension methods.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class ExtensionAttribute : Attribute
    { }
}//ns
