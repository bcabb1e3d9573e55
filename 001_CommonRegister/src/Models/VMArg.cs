/*
 * Event arguments that pass an input value fixed at construction to a handler and carry back a
 * reply that the handler may set in ReturnObj for the raiser to read afterwards.
 */
using System;

namespace CommonRegister.Models
{
    internal class VMArg<T1, T2> : EventArgs
    {
        private readonly T1 _paraObj;
        private T2 _returnObj;

        public VMArg(T1 para)
        {
            _paraObj = para;
        }

        public T1 ParaObj
        {
            get
            {
                return _paraObj;
            }
        }

        public T2 ReturnObj
        {
            get
            {
                return _returnObj;
            }
            set
            {
                _returnObj = value;
            }
        }
    }
}
