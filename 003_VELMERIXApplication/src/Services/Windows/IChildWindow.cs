/*
 * Child window contract that sends and receives messages of type T, which is contravariant, and
 * accepts keyboard bindings.
 */
using VELMERIX.Application.Services.Accelerators;

namespace VELMERIX.Application.Services.Windows
{
    public interface IChildWindow<in T>
    {
        void SendMessage(T message);
        void ReceiveMessage(T message);
        void SetKeyboardBindings(InputKeyBindingCollection bindings);
    }
}
