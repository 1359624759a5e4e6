using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Cpl_Net;
using NetBase.VMs;
using PRIBEREN.Model.Libraries.BlockLibrary;

namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// The norm-block library dialog (ATH_NORM_BLK_LIB2): the library's blocks, the drawing's
	/// first, one of them selected. A new block is made from drawing geometry and selected; OK
	/// inserts the selected block. Making and inserting blocks is the platform's part.
	/// Written for this part: the first commit names it but holds it nowhere; its members are
	/// those the platform's view model and the view use.
	/// </summary>
	public abstract class NormBlkLibVM : CommandVM
	{
		private Block _SelectedBlock;
		private ICommand _CmdNewBlock;

		protected NormBlkLibVM(BlockLibrary blockLibrary)
		{
			Library = blockLibrary;
			WindowTitle = Main.msgGet("ATH_NORM_BLK_002", "Normteil-Bibliothek");
			HelpTopic = "~_NORM_BLK_LIB";
		}

		public BlockLibrary Library { get; }

		/// <summary>The blocks made in this drawing; a new block joins it.</summary>
		public BlockCollection DrawingLibrary => Library.DrawingLibrary;

		/// <summary>Every block offered: the drawing's, then the configured groups'.</summary>
		public IList<Block> Blocks => DrawingLibrary.Blocks.Concat(Library.Libraries.SelectMany(l => l.Blocks)).ToList();

		public Block SelectedBlock
		{
			get { return _SelectedBlock; }
			set
			{
				if (_SelectedBlock != value)
				{
					_SelectedBlock = value;
					NotifyPropertyChanged(nameof(SelectedBlock));
				}
			}
		}

		/// <summary>Shows the dialog's help while the user picks in the drawing.</summary>
		protected Action HelpAction => () => Dlg.help(HelpTopic);

		/// <summary>Makes a block from drawing geometry; null when the user made none.</summary>
		protected abstract Block CreateNewBlock();

		/// <summary>Places the block in the drawing.</summary>
		protected abstract void InsertBlock(Block selectedBlock);

		public ICommand CmdNewBlock => _CmdNewBlock ??= new RelayCommand(o =>
		{
			var block = CreateNewBlock();
			if (block == null)
				return;
			NotifyPropertyChanged(nameof(Blocks));
			SelectedBlock = block;
		});

		protected override void OnApply()
		{
			InsertBlock(SelectedBlock);
		}

		/// <summary>OK needs a block to insert.</summary>
		protected override bool CanApply()
		{
			return SelectedBlock != null;
		}
	}
}
