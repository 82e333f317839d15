/*
 * Declares an internal Preserve attribute, excluded from code coverage, that can be placed on
 * classes, constructors, delegates, enums, events, fields, interfaces, methods, properties and
 * structs.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Diagnostics.CodeAnalysis;
using Refit;

namespace Selvaro.Mobile.Forms.RefitInternalGenerated
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Constructor |
        AttributeTargets.Delegate |
        AttributeTargets.Enum |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Struct)]
    sealed internal class PreserveAttribute : Attribute
    {
        /// <summary>
        /// These are public fields, so they can be set as named arguments, for example
        /// [Preserve(AllMembers = true)].
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
