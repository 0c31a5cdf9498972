/*
 * Base for result records: its warning list starts empty and is never replaced.
 */
using System.Collections.Generic;

namespace Lanronix.Clinical.Utils.Dto
{
    public abstract class BaseResultDto
    {
        protected BaseResultDto()
        {
            Warnings = new List<string>();
        }

        public List<string> Warnings { get; }
    }
}
