/*
 * Three settable callbacks through which a view reports cancel, close or confirm.
 */
using System;

namespace CommonRegister.Communication
{
    /// <summary>
    /// 视图关闭回调
    /// </summary>
    public interface IViewFace
    {
        Action Cancel { get; set; }

        Action Close { get; set; }

        Action Sure { get; set; }
    }
}
