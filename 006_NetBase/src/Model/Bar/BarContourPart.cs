/*
 * Models a bar part with its own contours, item number, material and surface, whose label source
 * is fixed to Part. Other parts can extend it: AddExtension stores another part's key in
 * Extensions and sets that part's ExtendedPartId to this key, and RemoveExtension undoes both.
 * Setters raise change notifications only when the value actually changes. The UpdateDependencies
 * override derives HasExtension from the Extensions count and re-raises IsSealed when IsExtension
 * changes.
 */
using NetBase.Model.Bar.Interfaces;
using NetBase.Model.General;
using Cpl_Net;
using NetBase.Model.General.Interfaces;
using System;
using System.Collections.Generic;

namespace NetBase.Model.Bar {
	public sealed class BarContourPart : BarPartBase, IExtendablePart {
		private bool _HasExtension = false;
		private Vertex3Array _Contour;
		private Vertex3Array _SimplifiedContour;
		private Vertex2Array _CutContour;

        public override ILabel Label { get; } = new Label();

		public HashSet<string> Extensions { get; } = new HashSet<string>();

		private string _ItemNumber = string.Empty;
		private string _Material = "SYSTEM";
		private Surface _Surface = Surface.NoColor;

		/// <summary>
		/// Material starts editable, unlike the axis part.
		/// </summary>
		public override bool IsMaterialEditable { get; set; } = true;

		public BarContourPart(string key, lUnit defUnit) : base(key, defUnit) { }

		public override bool CanEditLabel() {
			return this.LabelSource == LabelSource.Part;
		}

		protected override void UpdateDependencies(string propertyName) {
			base.UpdateDependencies(propertyName);
			// Example: adding the first key makes Count 1, which sets HasExtension to true and
			// raises its notification; removing the last key sets it back to false.
			if(propertyName == nameof(this.Extensions)) {
				this.HasExtension = this.Extensions.Count > 0;
			} else if(propertyName == NameOfIsExtension) {
				this.NotifyPropertyChanged(nameof(this.IsSealed));
			}
		}

		public override LabelSource LabelSource {
			get { return LabelSource.Part; }
			// The source is fixed to Part, so any attempt to set it throws, with the property name
			// as the message.
			set { throw new InvalidOperationException(NameOfLabelSource); }
		}

		public override string ItemNumber {
			get { return this._ItemNumber; }
			set {
				if(this._ItemNumber != value) {
					this._ItemNumber = value;
					this.NotifyPropertyChanged(NameOfItemNumber);
				}
			}
		}

		public override string Material {
			get { return this._Material; }
			set {
				if(this._Material != value) {
					this._Material = value;
					this.NotifyPropertyChanged(NameOfMaterial);
				}
			}
		}

		public override Surface Surface {
			get { return this._Surface; }
			set {
				// Null is ignored without notice, and Equals keeps an equal surface from raising a
				// notification.
				if(value != null && !Equals(this._Surface, value)) {
					this._Surface = value;
					this.NotifyPropertyChanged(NameOfSurface);
				}
			}
		}
		public bool HasExtension {
			get { return this._HasExtension; }
			private set {
				if(this._HasExtension != value) {
					this._HasExtension = value;
					this.NotifyPropertyChanged(nameof(this.HasExtension));
				}
			}
		}

		public bool IsSealed {
			get { return this.IsExtension; }
		}

		public override Vertex3Array Contour {
			get { return this._Contour; }
			set {
				// Contours compare by reference, so only a new array instance notifies.
				if(!ReferenceEquals(this._Contour, value)) {
					this._Contour = value;
					this.NotifyPropertyChanged(nameof(this.Contour));
				}
			}
		}

		public override Vertex3Array SimplifiedContour {
			get { return this._SimplifiedContour; }
			set {
				if (!ReferenceEquals(this._SimplifiedContour, value)) {
					this._SimplifiedContour = value;
					this.NotifyPropertyChanged(nameof(this.SimplifiedContour));
				}
			}
		}

		public override Vertex2Array CutContour {
			get { return this._CutContour; }
			set {
				if (!ReferenceEquals(this._CutContour, value)) {
					this._CutContour = value;
					this.NotifyPropertyChanged(nameof(this.CutContour));
				}
			}
		}

		/// <summary>
		/// Throws if the incoming part already has its own extensions; a part that is not an
		/// IExtendablePart passes this check.
		/// </summary>
		public void AddExtension(IBarPartDef barPart) {
			IExtendablePart extPart = barPart as IExtendablePart;
			if (extPart != null && extPart.HasExtension) {
				throw new InvalidOperationException();
			}

			// Nothing happens when this part is sealed or the key is already listed.
			if (!this.IsSealed && !this.Extensions.Contains(barPart.Key)) {
				// The other part's ExtendedPartId is set before the key is stored; the Extensions
				// notification then recomputes HasExtension.
				barPart.ExtendedPartId = this.Key;
				this.Extensions.Add(barPart.Key);

				this.NotifyPropertyChanged(nameof(this.Extensions));
			}
		}

		/// <summary>
		/// Does nothing for an unknown key; otherwise it clears the other part's ExtendedPartId to
		/// an empty string and drops the key.
		/// </summary>
		public void RemoveExtension(IBarPartDef barPart) {
			if (this.Extensions.Contains(barPart.Key)) {
				barPart.ExtendedPartId = string.Empty;
				this.Extensions.Remove(barPart.Key);

				this.NotifyPropertyChanged(nameof(this.Extensions));
			}
		}
	}
}
