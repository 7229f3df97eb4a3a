/*
 * Defines a base class whose update, key, paint, command and key-press hooks are all empty virtual
 * methods, so each subclass overrides only the hooks it needs.
 */
namespace MelveLor
{
    public class BaseScr
    {
        public BaseScr()
        {
        }

        public virtual void Update()
        {
        }
        public virtual void FixedUpdate()
        {
        }
        public virtual void UpdateKey()
        {
        }

        public virtual void Paint(MyGraphics g)
        {
        }

        public virtual void CommandAction(int index)
        {
        }
        public virtual void KeyPressed(int keyCode)
        {
        }
    }
}
