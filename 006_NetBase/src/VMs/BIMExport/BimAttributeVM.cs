using System;
using NetBase.VMs;

namespace NetBase.VMs.BIMExport
{
    /// <summary>
    /// Represents an summarized construct for attributes.
    /// </summary>
    /// <seealso cref="NetBase.VMs.BaseVM" />
    public class BimAttributeVM : BaseVM
    {
        private string _Attribute = string.Empty;
        private string _AttributeValue = string.Empty;
        /// <summary>
        /// This is called with the row and the proposed key. The key is accepted only if it returns
        /// true, and a missing validator rejects every key.
        /// </summary>
        private Func<BimAttributeVM, string, bool> ValidateMe;
        private bool _IsPlaceholder;

        /// <summary>
        /// Occurs when [attribute changing].
        /// </summary>
        public event AttributeChangingHandler AttributeChanging;

        /// <summary>
        /// Creates a placeholder attribute.
        /// </summary>
        /// <param name="keyValidator">The key validator.</param>
        /// <returns></returns>
        public static BimAttributeVM CreatePlaceholder(Func<BimAttributeVM, string, bool> keyValidator)
        {
            // A placeholder starts with empty key and value. It stops being a placeholder once a
            // key is accepted.
            return new BimAttributeVM(keyValidator)
            {
                IsPlaceholder = true
            };
        }

        /// <summary>
        /// Gets or sets the flag determines whether the key/value pair is a Placeholder.
        /// </summary>
        public bool IsPlaceholder
        {
            get
            {
                return _IsPlaceholder;
            }
            private set
            {
                if (_IsPlaceholder != value)
                {
                    _IsPlaceholder = value;
                    this.NotifyPropertyChanged("IsPlaceholder");
                }
            }
        }

        /// <summary>
        /// Gets or sets the key of the attribute.
        /// </summary>
        public string Attribute
        {
            get
            {
                return _Attribute;
            }
            set
            {
                if (_Attribute != value)
                {
                    // Validation runs before the event, so a rejected key leaves both the row and
                    // the items unchanged.
                    var isValidated = ValidateMe?.Invoke(this, value);
                    if (isValidated == true)
                    {
                        // The event is raised before _Attribute changes, so handlers can still
                        // read the old key.
                        AttributeChanging?.Invoke(this, "Attribute", value);
                        _Attribute = value;
                        IsPlaceholder = false;
                        this.NotifyPropertyChanged("Attribute");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute.
        /// </summary>
        public string AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                if (_AttributeValue != value)
                {
                    // There is no validation here. Handlers see the old value in AttributeValue
                    // and the new one as the argument.
                    AttributeChanging?.Invoke(this, "AttributeValue", value);
                    _AttributeValue = value;
                    this.NotifyPropertyChanged("AttributeValue");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BimAttributeVM"/> class.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="attributeValue">The attribute value.</param>
        public BimAttributeVM(string attribute, string attributeValue, Func<BimAttributeVM, string, bool> keyValidator)
            : this(keyValidator)
        {
            // The key goes through the validator, so a key rejected here leaves Attribute empty.
            this.Attribute = attribute;
            this.AttributeValue = attributeValue;
        }

        private BimAttributeVM(Func<BimAttributeVM, string, bool> keyValidator)
        {
            ValidateMe = keyValidator;
        }
    }
}
