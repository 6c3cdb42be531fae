/*
 * Contract that platform code implements so callers can register, then switch a titled
 * notification on or off.
 */
using System;

namespace BootReceiverTest.Services
{
    // 通知のサービスのInterface
    public interface INotificationService
    {
        void Regist();
        void On(String title, String body);
        void Off();
    }
}
