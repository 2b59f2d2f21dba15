/*
 * Provides GetAllItems overloads for objects, containers and single items. Each one delegates to
 * GetItemChain with the same starting argument and differs only in the selector lambda it passes
 * along.
 */
using Bravevia.Phoenix.Extensions.PhoenixItem;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework.Library
{
    public static partial class PhoenixObjectHelper
    {
        /// <summary>
        ///  当前及下级所有项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<IPhoenixItem> GetAllItems(this IPhoenixObject phoenixObject)
        {
            // For an object the selector yields SubItems.Values of whatever item it is given, the
            // same selector the container overload uses.
            return GetItemChain(phoenixObject, phoenixObjectHelper_item =>
            {
                return phoenixObjectHelper_item.SubItems.Values;
            });
        }

        /// <summary>
        ///  当前及下级所有项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<IPhoenixItem> GetAllItems(this IPhoenixContainer container)
        {
            return GetItemChain(container, phoenixObjectHelper_item =>
            {
                return phoenixObjectHelper_item.SubItems.Values;
            });
        }


        /// <summary>
        ///  当前及下级所有项目
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<IPhoenixItem> GetAllItems(this IPhoenixItem phoenixItem)
        {
            // For a lone item the selector wraps the item it receives in a one-element array
            // instead of reading any children.
            return GetItemChain(phoenixItem, phoenixObjectHelper_item =>
            {
                return new IPhoenixItem[] { phoenixObjectHelper_item };
            });
        }
    }

}
