/*
 * Holds the settings for one interactive translate or rotate step. The kind of transformation is
 * fixed when the object is built, while callers may replace the prompt, the option set and the
 * name at any time. Because the class is abstract, only a subclass can create it.
 */
using System.Collections.Generic;

namespace Cpl_Net.UserInput
{
    public abstract class TransformationDescription
    {
        /// <summary>
        /// Stores each argument as given, with no null checks and no copy of the option set, so any
        /// later change the caller makes to that set shows through Options.
        /// </summary>
        public TransformationDescription(TransformationType type, Message prompt, ISet<TransformationOption> options, Message name) {
            this.m_type = type;
            this.m_prompt = prompt;
            this.m_options = options;
            this.m_name = name;
        }

        private TransformationType m_type;

        public TransformationType Type { get { return m_type; } }

        private Message m_prompt;

        public Message Prompt
        {
            get { return m_prompt; }
            set { m_prompt = value; }
        }

        /// <summary>
        /// Because this is a set, an option added twice still appears only once.
        /// </summary>
        private ISet<TransformationOption> m_options;

        public ISet<TransformationOption> Options
        {
            get { return m_options; }
            set { m_options = value; }
        }

        private Message m_name;

        public Message Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }
}
