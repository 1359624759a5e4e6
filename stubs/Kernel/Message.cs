// Stand-in for the kernel's Message: a message id with its default text; get() gives the text
// (the default, as Main.msgGet does).
namespace Cpl_Net
{
    public class Message
    {
        private readonly string _id;
        private readonly string _text;
        private readonly object[] _args;

        public Message(string id, string defaultText, params object[] args)
        {
            _id = id; _text = defaultText; _args = args;
        }

        public string get() => Main.msgGet(_id, _text, _args);

        public override string ToString() => get();

        public static implicit operator string(Message m) => m?.get();
    }
}
