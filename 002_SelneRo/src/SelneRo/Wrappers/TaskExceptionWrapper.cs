/*
 * Part of an internal partial class holding one static flag.
 */
using System.Collections.Generic;

using SelneRo;
using SelneRo.Select.Values;

namespace SelneRo.Wrappers
{
    internal partial class TaskExceptionWrapper
    {
        /// <summary>
        /// Shared across all instances; false until some code assigns it.
        /// </summary>
        private static bool propertyRepository;
    }
}
