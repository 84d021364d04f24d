/*
 * Exception that carries a given HResult, so a stopped run is told apart by its code.
 */
using System;

namespace TORVIDEX.AllInstaller
{
    // ユーザーの中断で処理をやめる例外（StatusForm.Processはそのコードではメッセージを出さない）
    class CanceledException : Exception
    {
        public CanceledException(int hResult)
        {
            HResult = hResult;
        }
    }
}
