/*
 * Holds the grid's configurable options and supplies the grid's interface text.
 * PropriedadesAlnolorClass is a plain holder of flags, report titles and a layout folder, exposed
 * in the designer as one expandable property. PtBrGridLocalizer is a GridLocalizer that the grid
 * asks for each interface string by GridStringId. It answers in one of three ways: by calling
 * TraduzTag on the AlnolorDXGridControl it was built with, passing a numeric key; by returning a
 * fixed literal; or by falling back to the base localizer for every id not listed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using Alnolor.Componentes;


namespace Alnolor.Componentes.Controls

{
    /// <summary>
    /// ExpandableObjectConverter makes the Windows Forms property grid show an instance as a
    /// collapsible node whose sub-properties can each be edited in place. The class only stores
    /// values; its setters do no validation except the trailing-separator adjustment on
    /// PastaSalvarLayout.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
     public class PropriedadesAlnolorClass
     {

         /// <summary>
         /// Defaults to true through the backing field's initializer. The Description text appears
         /// in the property grid's help pane when the property is selected.
         /// </summary>
         [System.ComponentModel.Description("Informa se serão utilizadas as cores da Alnolor para pintar o Grid")]
         public bool UsarCoresAlnolor
         {
             get { return usarCoresAlnolor; }
             set { usarCoresAlnolor = value; }
         }

         /// <summary>
         /// Plain accessor over imprimePaisagem, which starts as false.
         /// </summary>
         [System.ComponentModel.Description("Imprime o grid no formato paisagem")]
         public bool ImprimePaisagem
         {
             get 
             {
                 return imprimePaisagem;
             }
             set
             {
                 imprimePaisagem = value;
             }
         }


         /// <summary>
         /// The four title properties are auto-properties with no initializer, so each is null
         /// until assigned, and any string, including an empty one, is accepted unchanged.
         /// </summary>
         public string TituloRelatorioEsquerda1 { get; set; }

         public string TituloRelatorioEsquerda2 { get; set; }


         public string TituloRelatorioCentro1 { get; set; }
         
         public string TituloRelatorioCentro2 { get; set; }


         /// <summary>
         /// Starts as false through the backing field's initializer; the setter stores the value
         /// without side effects.
         /// </summary>
         [System.ComponentModel.Description("Indica se o será carregado e salvo automaticamente o layoute do grid")]
         public bool UtilizaLayout
         {
             get { return utilizaLayout; }
             set { utilizaLayout = value; }
         }
         
         /// <summary>
         /// The getter returns the value as normalized by the setter, so a non-empty folder read
         /// back always ends with a backslash.
         /// </summary>
         public string PastaSalvarLayout
         {
             get 
             {
                 return pastaSalvarLayout;
             }
             set 
             {
                 //................. conserta pasta caso o usuário esqueca a barra no fim
                 if (!String.IsNullOrEmpty(value))
                 {
                     // For example, "Layouts" is stored as "Layouts\", while "Layouts\" is stored
                     // as given, so repeated assignments never stack separators.
                     if (!value.EndsWith("\\"))
                         value += "\\";
                 }

                 // Null and empty values skip the check above and are stored as they are;
                 // assigning null therefore makes the getter return null instead of the initial
                 // empty string.
                 pastaSalvarLayout = value;
             }
         }


         /// <summary>
         /// Backing fields carry the defaults the designer shows for a new instance: colours on,
         /// portrait printing, layout saving off and an empty folder.
         /// </summary>
         private bool usarCoresAlnolor = true;

         private bool imprimePaisagem = false;

         private bool utilizaLayout = false;

         /// <summary>
         /// Starts as string.Empty rather than null, so code reading PastaSalvarLayout before any
         /// assignment receives an empty string.
         /// </summary>
         private String pastaSalvarLayout = string.Empty;
      }


        /// <summary>
        /// Supplies the grid's interface strings. The grid passes a GridStringId to
        /// GetLocalizedString and shows whatever string comes back, so each case below decides the
        /// text for one menu item, button, caption or message.
        /// </summary>
        internal class PtBrGridLocalizer : GridLocalizer
        {

        /// <summary>
        /// Set once by the constructor and used by every TraduzTag case. If it is null, those cases
        /// throw NullReferenceException, while the literal cases and the default branch still work.
        /// </summary>
        private AlnolorDXGridControl dxGridAlnolor = null;

        /// <summary>
        /// Stores the grid control whose TraduzTag method supplies the looked-up strings; no call
        /// is made here, so lookups only happen when the grid requests a string.
        /// </summary>
        public PtBrGridLocalizer(AlnolorDXGridControl dxGridAlnolor)
        {
            this.dxGridAlnolor = dxGridAlnolor;
        }

        /// <summary>
        /// Reports the localizer's language name as the fixed text "Portuguese", whatever strings
        /// the cases below actually return.
        /// </summary>
        public override string Language
        {
            get
            {
                return "Portuguese";
            }
        }

         /// <summary>
         /// Each case returns directly, so only one branch runs per id. Reordering the cases has no
         /// effect, but giving an id a second case would not compile.
         /// </summary>
         public override string GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId id)
         {
             string retorno = "";
             switch (id)
             {
                 // The {0} placeholder is kept in the returned text so that the caller can insert
                 // the file name by string formatting.
                 case GridStringId.FileIsNotFoundError: return "File {0} is not found";
                 // From here on, an id mapped to TraduzTag gets its text from the grid control at
                 // call time, keyed by the number given; the other cases return fixed text that
                 // does not go through that lookup.
                 case GridStringId.FilterPanelCustomizeButton: return dxGridAlnolor.TraduzTag(130001);
                 // Fixed text that skips TraduzTag and is returned exactly as written on every
                 // call.
                 case GridStringId.ColumnViewExceptionMessage: return " Do you want to correct the value ?";
                 case GridStringId.CustomizationCaption: return dxGridAlnolor.TraduzTag(130002);
                 case GridStringId.CustomizationColumns: return dxGridAlnolor.TraduzTag(130003);
                 case GridStringId.CustomizationBands: return dxGridAlnolor.TraduzTag(130004);


                 // The three popup filter entries each take their own key, so their texts can be
                 // changed independently.
                 case GridStringId.PopupFilterAll: return dxGridAlnolor.TraduzTag(130005);
                 case GridStringId.PopupFilterCustom: return dxGridAlnolor.TraduzTag(130006);
                 case GridStringId.PopupFilterBlanks: return dxGridAlnolor.TraduzTag(130007);

                 case GridStringId.PopupFilterNonBlanks: return dxGridAlnolor.TraduzTag(130008);

                 case GridStringId.CustomFilterDialogFormCaption: return dxGridAlnolor.TraduzTag(130009);

                 case GridStringId.CustomFilterDialogCaption: return dxGridAlnolor.TraduzTag(130010);

                 case GridStringId.CustomFilterDialogRadioAnd: return dxGridAlnolor.TraduzTag(130011);

                 case GridStringId.CustomFilterDialogRadioOr: return dxGridAlnolor.TraduzTag(130012);

                 case GridStringId.CustomFilterDialogOkButton: return dxGridAlnolor.TraduzTag(130013);

                 case GridStringId.CustomFilterDialogClearFilter: return dxGridAlnolor.TraduzTag(130014);

                 case GridStringId.CustomFilterDialogCancelButton: return dxGridAlnolor.TraduzTag(130015);

                 case GridStringId.CustomFilterDialog2FieldCheck: return dxGridAlnolor.TraduzTag(130016);

                 case GridStringId.CustomFilterDialogEmptyValue: return dxGridAlnolor.TraduzTag(130025);
                 case GridStringId.CustomFilterDialogEmptyOperator: return dxGridAlnolor.TraduzTag(130026);
                 case GridStringId.CustomFilterDialogHint: return dxGridAlnolor.TraduzTag(130027);
                 case GridStringId.MenuFooterSum: return dxGridAlnolor.TraduzTag(130028);
                 case GridStringId.MenuFooterMin: return dxGridAlnolor.TraduzTag(130029);
                 case GridStringId.MenuFooterMax: return dxGridAlnolor.TraduzTag(130030);
                 case GridStringId.MenuFooterCount: return dxGridAlnolor.TraduzTag(130031);
                 case GridStringId.MenuFooterAverage: return dxGridAlnolor.TraduzTag(130032);
                 case GridStringId.MenuFooterNone: return dxGridAlnolor.TraduzTag(130033);
                 case GridStringId.MenuFooterSumFormat: return dxGridAlnolor.TraduzTag(130034);
                 case GridStringId.MenuFooterMinFormat: return dxGridAlnolor.TraduzTag(130035);
                 case GridStringId.MenuFooterMaxFormat: return dxGridAlnolor.TraduzTag(130036);
                 case GridStringId.MenuFooterCountFormat: return dxGridAlnolor.TraduzTag(130067);
                 case GridStringId.MenuColumnFindFilterHide: return dxGridAlnolor.TraduzTag(130037);
                 case GridStringId.MenuFooterAverageFormat: return dxGridAlnolor.TraduzTag(130038);
                 case GridStringId.MenuColumnFindFilterShow: return dxGridAlnolor.TraduzTag(130039);
                 case GridStringId.MenuFooterCustomFormat: return dxGridAlnolor.TraduzTag(130040);
                 case GridStringId.MenuFooterCountGroupFormat: return dxGridAlnolor.TraduzTag(130041);
                 case GridStringId.MenuColumnSortDescending: return dxGridAlnolor.TraduzTag(130042);
                 case GridStringId.MenuColumnSortAscending: return dxGridAlnolor.TraduzTag(130043);
                 case GridStringId.MenuColumnClearSorting: return dxGridAlnolor.TraduzTag(130044);
                 case GridStringId.MenuColumnGroup: return dxGridAlnolor.TraduzTag(130045);
                 case GridStringId.MenuColumnUnGroup: return dxGridAlnolor.TraduzTag(130046);
                 case GridStringId.MenuColumnColumnCustomization: return dxGridAlnolor.TraduzTag(130047);
                 case GridStringId.MenuColumnBestFit: return dxGridAlnolor.TraduzTag(130048);
                 case GridStringId.MenuColumnBestFitAllColumns: return dxGridAlnolor.TraduzTag(130049);



                 // Fixed literal, unlike the neighbouring column menu entries, which go through
                 // TraduzTag.
                 case GridStringId.MenuColumnFilter: return "Can Filter";

                 case GridStringId.MenuColumnFilterEditor: return dxGridAlnolor.TraduzTag(130050);

                 case GridStringId.MenuColumnAutoFilterRowShow: return dxGridAlnolor.TraduzTag(130051);
                 case GridStringId.MenuColumnAutoFilterRowHide: return dxGridAlnolor.TraduzTag(130052);

                case GridStringId.MenuGroupPanelShow: return dxGridAlnolor.TraduzTag(130053);
                case GridStringId.MenuGroupPanelHide: return dxGridAlnolor.TraduzTag(130054);


                 // Uses the same key, 130014, as CustomFilterDialogClearFilter, so both places
                 // always show the same text; changing what that key returns changes both.
                 case GridStringId.MenuColumnClearFilter: return dxGridAlnolor.TraduzTag(130014);

                 case GridStringId.MenuGroupPanelFullExpand: return dxGridAlnolor.TraduzTag(130055);

                 case GridStringId.MenuColumnResetGroupSummarySort: return "Clear Summary Sorting";

                 // Placeholders are filled by index, not by position in the text, so here {1} is
                 // printed first and {0} second; any rewording must keep all three indexes.
                 case GridStringId.MenuColumnGroupSummarySortFormat: return "{1} by '{0}' - {2}";

                 // The summary type names from here to the Custom entry are fixed literals and do
                 // not go through TraduzTag.
                 case GridStringId.MenuColumnSumSummaryTypeDescription: return "Sum";

                 case GridStringId.MenuColumnMinSummaryTypeDescription: return "Min";

                 case GridStringId.MenuColumnMaxSummaryTypeDescription: return "Max";

                 case GridStringId.MenuColumnCountSummaryTypeDescription: return "Count";

                 case GridStringId.MenuColumnAverageSummaryTypeDescription: return "Average";

                 case GridStringId.MenuColumnCustomSummaryTypeDescription: return "Custom";

                 case GridStringId.MenuColumnShowColumn: return dxGridAlnolor.TraduzTag(130063);
                 case GridStringId.ServerRequestError: return dxGridAlnolor.TraduzTag(130064);

                 case GridStringId.MenuColumnSortGroupBySummaryMenu: return "Sort by Summary";

                 // The group interval menu caption and its options below are fixed literals.
                 case GridStringId.MenuColumnGroupIntervalMenu: return "Group Interval";

                 case GridStringId.MenuColumnGroupIntervalNone: return "None";

                 case GridStringId.MenuColumnGroupIntervalDay: return "Day";

                 case GridStringId.MenuColumnGroupIntervalMonth: return "Month";

                 case GridStringId.MenuColumnGroupIntervalYear: return "Year";

                 case GridStringId.MenuColumnGroupIntervalSmart: return "Smart";

                 case GridStringId.MenuColumnGroupSummaryEditor: return "Group Summary Editor...";

                 case GridStringId.MenuColumnExpressionEditor: return "Expression Editor...";

                 case GridStringId.MenuColumnFilterMode: return "Filter Mode";

                 case GridStringId.MenuColumnFilterModeValue: return "Value";

                 case GridStringId.MenuColumnFilterModeDisplayText: return "Display Text";


                 case GridStringId.MenuGroupPanelFullCollapse: return dxGridAlnolor.TraduzTag(130056);
                 case GridStringId.MenuGroupPanelClearGrouping: return dxGridAlnolor.TraduzTag(130057);
                 case GridStringId.MenuColumnRemoveColumn: return dxGridAlnolor.TraduzTag(130058);

                 // The print designer captions for the four view kinds and the description are
                 // returned as written.
                 case GridStringId.PrintDesignerBandedView: return "Print Settings (Banded View)";

                 case GridStringId.PrintDesignerGridView: return "Print Settings (Grid View)";

                 case GridStringId.PrintDesignerCardView: return "Print Settings (Card View)";

                 case GridStringId.PrintDesignerLayoutView: return "Print Settings (Layout View)";

                 case GridStringId.PrintDesignerDescription: return "Set up various printing options for the current view.";

                 case GridStringId.PrintDesignerBandHeader: return "Band Header";

                 case GridStringId.MenuColumnGroupBox: return "Group By Box";
                 case GridStringId.CardViewNewCard: return "New Card";
                 case GridStringId.CardViewQuickCustomizationButton: return "Customize";
                 case GridStringId.CardViewQuickCustomizationButtonFilter: return "Filter";
                 case GridStringId.CardViewQuickCustomizationButtonSort: return "Sort:";

                 // {0} is replaced through string formatting with the caller's value, so the
                 // placeholder must stay in any new wording.
                 case GridStringId.CardViewCaptionFormat: return "Record N {0}";
                 case GridStringId.GridGroupPanelText: return dxGridAlnolor.TraduzTag(130059);


                 case GridStringId.GridNewRowText: return "Click here to add a new row";

                // One string holds every interval name, separated by semicolons, and the empty
                // entries between semicolons take up positions of their own; adding or removing a
                // semicolon shifts every entry after it.
                case GridStringId.GridOutlookIntervals: return "Older;Last Month;Earlier this Month;Three Weeks Ago;Two Weeks Ago;Last Week;;;;;;;;Yesterday;Today;Tomorrow;;;;;;;;Next Week;Two Weeks Away;Three Weeks Away;Later this Month;Next Month;Beyond Next Month;";

                 // In Windows Forms captions the character after & becomes the underlined access
                 // key; a literal ampersand would need to be written as &&.
                 case GridStringId.FilterBuilderOkButton: return "&OK";

                 case GridStringId.FilterBuilderCancelButton: return dxGridAlnolor.TraduzTag(130061);

                 case GridStringId.FilterBuilderApplyButton: return dxGridAlnolor.TraduzTag(130062);


                 // Shares key 130050 with MenuColumnFilterEditor, so the filter builder window
                 // caption and that menu entry always show the same text.
                 case GridStringId.FilterBuilderCaption: return dxGridAlnolor.TraduzTag(130050);

                 case GridStringId.CustomizationFormColumnHint: return "Drag and drop columns here to customize layout";

                 case GridStringId.CustomizationFormBandHint: return "Drag and drop bands here to customize layout";

                 case GridStringId.LayoutViewSingleModeBtnHint: return "One card";

                 case GridStringId.LayoutViewRowModeBtnHint: return "One Row";

                 case GridStringId.LayoutViewColumnModeBtnHint: return "One Column";

                case GridStringId.LayoutViewMultiRowModeBtnHint: return "Multiple Rowss";

                case GridStringId.LayoutViewMultiColumnModeBtnHint: return "Multiple Columns";

                 case GridStringId.LayoutViewCarouselModeBtnHint: return "Carousel Mode";

                 case GridStringId.LayoutViewPanBtnHint: return "Panning";

                 case GridStringId.LayoutViewCustomizeBtnHint: return "Customization";
                 case GridStringId.LayoutViewCloseZoomBtnHintClose: return "Restore View";
                 case GridStringId.LayoutViewCloseZoomBtnHintZoom: return "Maximize Detail";
                 // The & marks in these button captions set each button's keyboard access letter.
                 case GridStringId.LayoutViewButtonApply: return "&Apply";
                 case GridStringId.LayoutViewButtonPreview: return "Show &More Cards";
                 case GridStringId.LayoutViewButtonSaveLayout: return "Sa&ve Layout...";
                 case GridStringId.LayoutViewButtonLoadLayout: return "&Load Layout...";

                 case GridStringId.LayoutViewPageTemplateCard: return "Template Card";
                 case GridStringId.LayoutViewPageViewLayout: return "View Layout";
                 case GridStringId.LayoutViewButtonCustomizeShow: return "&Show Customization";
                 case GridStringId.LayoutViewButtonCustomizeHide: return "Hide Customi&zation";
                 case GridStringId.LayoutViewButtonReset: return "&Reset Template Card";
                 case GridStringId.LayoutViewButtonShrinkToMinimum: return "&Shrink Template Card";

                 case GridStringId.LayoutViewGroupCustomization: return "Customization";
                 case GridStringId.LayoutViewGroupCaptions: return "Captions";
                 case GridStringId.LayoutViewGroupIndents: return "Indents";
                 case GridStringId.LayoutViewGroupHiddenItems: return "Hidden Items";
                 case GridStringId.LayoutViewGroupTreeStructure: return "Layout Tree View";
                 case GridStringId.LayoutViewGroupPropertyGrid: return "Property Grid";
                 case GridStringId.LayoutViewLabelTextIndent: return "Text Indents";
                 case GridStringId.LayoutViewLabelPadding: return "Padding";
                 case GridStringId.LayoutViewLabelSpacing: return "Spacing";
                 case GridStringId.LayoutViewLabelCaptionLocation: return "Field Caption Location:";
                 case GridStringId.LayoutViewLabelGroupCaptionLocation: return "Group Caption Location:";
                 case GridStringId.LayoutViewLabelTextAlignment: return "Field Caption Text Alignment:";
                 case GridStringId.LayoutViewGroupView: return "View";
                 case GridStringId.LayoutViewGroupLayout: return "Layout";
                 case GridStringId.LayoutViewGroupCards: return "Cards";
                 case GridStringId.LayoutViewGroupFields: return "Fields";
                 case GridStringId.LayoutViewLabelShowLines: return "Show Lines";
                 case GridStringId.LayoutViewLabelShowHeaderPanel: return "Show Header Panel";
                 case GridStringId.LayoutViewLabelShowFilterPanel: return "Show Filter Panel:";
                 case GridStringId.LayoutViewLabelScrollVisibility: return "Scroll Visibility:";
                 case GridStringId.LayoutViewLabelViewMode: return "View Mode:";
                 case GridStringId.LayoutViewLabelCardArrangeRule: return "Arrange Rule:";
                 case GridStringId.LayoutViewLabelCardEdgeAlignment: return "Card Edge Alignment:";
                 case GridStringId.LayoutViewGroupIntervals: return "Intervals";
                 case GridStringId.LayoutViewLabelHorizontal: return "Horizontal Interval";
                 case GridStringId.LayoutViewLabelVertical: return "Vertical Interval";
                 case GridStringId.LayoutViewLabelShowCardCaption: return "Show Caption";
                 case GridStringId.LayoutViewLabelShowCardExpandButton: return "Show Expand Button";
                 case GridStringId.LayoutViewLabelShowCardBorder: return "Show Border";
                 case GridStringId.LayoutViewLabelAllowFieldHotTracking: return "Allow Hot-Tracking";
                 case GridStringId.LayoutViewLabelShowFieldBorder: return "Show Border";
                 case GridStringId.LayoutViewLabelShowFieldHint: return "Show Hint";
                 case GridStringId.LayoutViewCustomizationFormCaption: return "LayoutView Customization";
                 case GridStringId.LayoutViewButtonOk: return "Ok";
                 case GridStringId.LayoutViewButtonCancel: return "Cancel";

                 // The two literals are joined into a single string; the line break sits in the
                 // source only.
                 case GridStringId.LayoutViewCustomizationFormDescription: return "Customize the card layout using drag-and-drop and customization menu," +
                                                " and preview data in the View Layout page.";

                 // The \r\n inside the literal splits the message over two lines when it is
                 // displayed.
                 case GridStringId.LayoutModifiedWarning: return "The layout has been modified.\r\n" +
                                                "Do you want to save the changes?";

                 // {0} and {1} are filled in by the caller through string formatting; both must
                 // remain in any new wording.
                 case GridStringId.LayoutViewCardCaptionFormat: return "Record [{0} of {1}]";
                 // Only the {0} placeholder and a trailing colon are returned, so the text around
                 // the filled-in value is reduced to that colon.
                 case GridStringId.LayoutViewFieldCaptionFormat: return "{0}:";

                 case GridStringId.GroupSummaryEditorFormCaption: return "Group Summary Editor";
                 case GridStringId.GroupSummaryEditorFormOkButton: return "OK";
                 case GridStringId.GroupSummaryEditorFormCancelButton: return "Cancel";
                 case GridStringId.GroupSummaryEditorFormItemsTabCaption: return "Items";
                 case GridStringId.GroupSummaryEditorFormOrderTabCaption: return "Order";


                // These summary names repeat the column menu summary literals above, but each id
                // has its own case, so changing one set leaves the other unchanged.
                case GridStringId.GroupSummaryEditorSummaryMin: return "Min";
                case GridStringId.GroupSummaryEditorSummaryMax: return "Max";
                case GridStringId.GroupSummaryEditorSummaryAverage: return "Average";
                case GridStringId.GroupSummaryEditorSummarySum: return "Sum";
                case GridStringId.GroupSummaryEditorSummaryCount: return "Count";
                 case GridStringId.WindowErrorCaption: return "Error";
                 // The find panel's two buttons take their captions from TraduzTag, unlike most of
                 // the fixed literals near them.
                 case GridStringId.FindControlFindButton: return dxGridAlnolor.TraduzTag(130065);
                 case GridStringId.FindControlClearButton: return dxGridAlnolor.TraduzTag(130066);

                case GridStringId.MenuFooterAddSummaryItem: return "Add New";
                case GridStringId.MenuFooterCustomize: return dxGridAlnolor.TraduzTag(130068);
                case GridStringId.MenuFooterClearSummaryItems: return "Clear Summary Items";
                 
                 // Any id not matched above, including ids this switch does not list, falls
                 // through to the base GridLocalizer, so those strings keep the library's built-in
                 // text.
                 default: retorno = base.GetLocalizedString(id); return retorno;
             }
          }
        }
}
