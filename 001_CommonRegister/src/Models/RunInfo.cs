/*
 * Carries the outcome of a run: a numeric code, an arbitrary payload object, and done and total
 * counts from which a percentage is derived.
 */
using System.Management;
using CommonRegister.Helpers;
using Microsoft.Win32;

namespace CommonRegister.Models
{
    class RunInfo
    {
        int _code;
        int _succeedOrDoneCount;
        int _totalCount;
        object _obj;

        public RunInfo()
        {
        }
        public RunInfo( int code = 0,object obj = null,  int succeedOrDoneCount = 0, int totalcount = 0)
        {
            Code = code;
            Obj = obj;
            SucceedOrDoneCount = succeedOrDoneCount;
            TotalCount = totalcount;
        }

        public int Code { get => _code; set => _code = value; }
        public int SucceedOrDoneCount { get => _succeedOrDoneCount; set => _succeedOrDoneCount = value; }
        public int TotalCount { get => _totalCount; set => _totalCount = value; }
        public object Obj { get => _obj; set => _obj = value; }
        /// <summary>
        /// Computed in floating point, so 3 of 12 gives 25. With TotalCount 0 it yields NaN or
        /// infinity rather than throwing.
        /// </summary>
        public double Percent { get => (double)SucceedOrDoneCount / TotalCount * 100; }
    }
}
