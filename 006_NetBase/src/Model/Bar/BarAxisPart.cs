/*
 * Models a bar part with no geometry or material of its own. ItemNumber and Material read empty,
 * Surface reads NoColor and the contours read null, and setting any of them throws
 * InvalidOperationException. Its label is one of two labels, chosen by LabelSource. Setters raise
 * change notifications only for a new reference, and also for Label when the changed label is the
 * active one.
 */
using Cpl_Net;
using System;
using NetBase.Model.Bar.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Bar {
	public sealed class BarAxisPart : BarPartBase {
		private LabelSource _LabelSource = LabelSource.Part;
		private Label _ObjectLabel = new Label();
		private Label _PartLabel = new Label();

		public BarAxisPart(string key, lUnit defUnit) : base(key, defUnit) { }

		/// <summary>
		/// The label is editable only while the part shows its own label.
		/// </summary>
		public override bool CanEditLabel() {
			return this.LabelSource == LabelSource.Part;
		}

		public bool HasClamping { get; set; }

		public double Thickness { get; set; }

		public override LabelSource LabelSource {
			get { return this._LabelSource; }
			set {
				if(this._LabelSource != value) {
					// Copying happens only from Object to Part: toggling Part, Object, Part
					// replaces any earlier part-label edits with a copy of the object label.
					if(this._LabelSource == LabelSource.Object && value == LabelSource.Part) {
						this.PartLabel = new Label(this.ObjectLabel);
					}
					this._LabelSource = value;
					// Label depends on the source, so both names are raised.
					this.NotifyPropertyChanged(NameOfLabelSource);
					this.NotifyPropertyChanged(NameOfLabel);
				}
			}
		}

		public override ILabel Label {
			get {
				switch(this.LabelSource) {
					case LabelSource.Object: return this.ObjectLabel;
					case LabelSource.Part: return this.PartLabel;
					// Any other LabelSource value falls back to the part label.
					default: return this.PartLabel;
				}
			}
		}

		public Label ObjectLabel {
			get { return this._ObjectLabel; }
			set {
				// Reference comparison: assigning a distinct but equal Label still notifies, while
				// changing the current instance in place raises nothing here.
				if(!ReferenceEquals(this._ObjectLabel, value)) {
					this._ObjectLabel = value;
					this.NotifyPropertyChanged("ObjectLabel");
					if (this.LabelSource == LabelSource.Object) {
						this.NotifyPropertyChanged(NameOfLabel);
					}
				}
			}
		}

		public Label PartLabel {
			get { return this._PartLabel; }
			set {
				if (!ReferenceEquals(this._PartLabel, value)) {
					this._PartLabel = value;
					this.NotifyPropertyChanged("PartLabel");
					if (this.LabelSource == LabelSource.Part) {
						this.NotifyPropertyChanged(NameOfLabel);
					}
				}
			}
		}

		public override string ItemNumber {
			get { return String.Empty; }
			set { throw new InvalidOperationException("ItemNumber.Set"); }
		}

		public override string Material {
			get { return String.Empty; }
			set { throw new InvalidOperationException("Material.Set"); }
		}

		public override Surface Surface {
			get { return Surface.NoColor; }
			set { throw new InvalidOperationException("Surface.Set"); }
		}

		/// <summary>
		/// A plain auto-property that defaults to false.
		/// </summary>
		public override bool IsMaterialEditable { get; set; }

		public override Vertex3Array Contour {
			get { return null; }
			set { throw new InvalidOperationException(); }
		}

		public override Vertex3Array SimplifiedContour {
			get { return null; }
			set { throw new InvalidOperationException(); }
		}

		public override Vertex2Array CutContour {
			get { return null; }
			set { throw new InvalidOperationException(); }
		}
	}
}
