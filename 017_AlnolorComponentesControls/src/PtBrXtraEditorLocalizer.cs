/*
 * Supplies the captions, messages, hints and operator names that DevExpress editors, filter UI and
 * message boxes request by StringId. GetLocalizedString maps each handled id either to a fixed
 * literal or to the text the grid given to the constructor returns from TraduzTag for a numeric
 * code. Any id without a case is answered by the base Localizer. The grid reference is kept for
 * the localizer's whole life and is read again on every translated lookup, so translated ids need
 * it to be non-null. Language reports a fixed name.
 */
using System;
using System.Text;

using DevExpress.XtraEditors.Controls;

namespace Alnolor.Componentes.Controls
{
    /// <summary>
    /// Derives from the DevExpress editors Localizer and overrides just the language name and the
    /// string lookup; every other behaviour comes from the base class.
    /// </summary>
    class PtBrXtraEditorLocalizer : Localizer
    {
        /// <summary>
        /// Grid used as the source of translated text for the filter cases; it is assigned only in
        /// the constructor and only read afterwards.
        /// </summary>
        private AlnolorDXGridControl dxGridAlnolor = null;

        /// <summary>
        /// Stores the grid without checking it. A null grid is accepted here, but then every case
        /// that calls TraduzTag throws NullReferenceException, while the literal cases and the base
        /// fallback still work.
        /// </summary>
        public PtBrXtraEditorLocalizer(AlnolorDXGridControl dxGridAlnolor)
        {
            this.dxGridAlnolor = dxGridAlnolor;
        }
        /// <summary>
        /// Fixed language name, returned on every call regardless of the current culture or of
        /// anything the grid returns.
        /// </summary>
        public override string Language { get { return "Portuguese"; } }
        /// <summary>
        /// One switch over the id. Literal cases return at once, TraduzTag cases return whatever
        /// the grid gives for the code, and an id without a case leaves through default and is
        /// resolved by base.GetLocalizedString. Nothing is cached, so each lookup runs the switch
        /// again and, for translated ids, calls the grid again.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                // The None id gets an empty string here instead of whatever the base would return.
                case StringId.None:
                    return "";
                case StringId.CaptionError:
                    return "Error";
                case StringId.InvalidValueText:
                    return "Invalid Value";
                case StringId.CheckChecked:
                    return "Checked";
                case StringId.CheckUnchecked:
                    return "Unchecked";
                case StringId.CheckIndeterminate:
                    return "Indeterminate";
                case StringId.DateEditToday:
                    return "Today";
                case StringId.DateEditClear:
                    return "Clear";
                case StringId.OK:
                    return "OK";
                case StringId.Cancel:
                    return "Cancel";
                // Navigator hints use one short phrase per button. Remove shows "Delete", the same
                // text as the picture menu's delete item, but the two ids are separate cases and
                // can be changed independently.
                case StringId.NavigatorFirstButtonHint:
                    return "First";
                case StringId.NavigatorPreviousButtonHint:
                    return "Previous";
                case StringId.NavigatorPreviousPageButtonHint:
                    return "Previous Page";
                case StringId.NavigatorNextButtonHint:
                    return "Next";
                case StringId.NavigatorNextPageButtonHint:
                    return "Next Page";
                case StringId.NavigatorLastButtonHint:
                    return "Last";
                case StringId.NavigatorAppendButtonHint:
                    return "Append";
                case StringId.NavigatorRemoveButtonHint:
                    return "Delete";
                case StringId.NavigatorEditButtonHint:
                    return "Edit";
                case StringId.NavigatorEndEditButtonHint:
                    return "End Edit";
                case StringId.NavigatorCancelEditButtonHint:
                    return "Cancel Edit";
                // Composite format string whose {0} and {1} are filled by the caller; with 3 and
                // 10 it reads "Record 3 of 10". Both placeholders must stay so that both numbers
                // appear.
                case StringId.NavigatorTextStringFormat:
                    return "Record {0} of {1}";
                case StringId.PictureEditMenuCut:
                    return "Cut";
                case StringId.PictureEditMenuCopy:
                    return "Copy";
                case StringId.PictureEditMenuPaste:
                    return "Paste";
                case StringId.PictureEditMenuDelete:
                    return "Delete";
                case StringId.PictureEditMenuLoad:
                    return "Load";
                case StringId.PictureEditMenuSave:
                    return "Save";
                // File dialog filter in the WinForms FileDialog.Filter format: segments alternate
                // description|pattern, with ';' separating patterns inside one entry. This string
                // holds six pairs: Bitmap, GIF, JPEG, Icon, all pictures and all files, twelve
                // segments in total. An odd segment count makes that property throw
                // ArgumentException.
                case StringId.PictureEditOpenFileFilter:
                    return "Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG File Interchange Format (*.jpg;*.jpeg)|*.jpg;*.jpeg|Icon Files (*.ico)|*.ico|All Picture Files |*.bmp;*.gif;*.jpg;*.jpeg;*.ico;*.png;*.tif|All Files |*.*";
                // The save filter has three pairs, bmp, gif and jpg. Its JPEG entry lists only
                // *.jpg, while the open filter above also accepts *.jpeg.
                case StringId.PictureEditSaveFileFilter:
                    return "Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG File Interchange Format (*.jpg)|*.jpg";
                case StringId.PictureEditOpenFileTitle:
                    return "Open";
                case StringId.PictureEditSaveFileTitle:
                    return "Save As";
                case StringId.PictureEditOpenFileError:
                    return "Wrong picture format";
                case StringId.PictureEditOpenFileErrorCaption:
                    return "Open error";
                case StringId.PictureEditCopyImageError:
                    return "Could not copy image";
                // Shown in place of a lookup value when EditValue is null; the square brackets are
                // part of the text.
                case StringId.LookUpEditValueIsNull:
                    return "[EditValue is null]";
                case StringId.LookUpInvalidEditValueType:
                    return "Invalid LookUpEdit EditValue type.";
                case StringId.LookUpColumnDefaultName:
                    return "Name";
                // Multi-line prompt with CRLF breaks: the question, a blank line, then one line
                // for each of Yes, No and Cancel, and a final trailing CRLF.
                case StringId.MaskBoxValidateError:
                    return "The entered value is incomplete.  Do you want to correct it?\r\n\r\nYes - return to the editor and correct the value.\r\nNo - leave the value as is.\r\nCancel - reset to the previous value.\r\n";
                case StringId.UnknownPictureFormat:
                    return "Unknown picture format";
                case StringId.DataEmpty:
                    return "No image data";
                case StringId.NotValidArrayLength:
                    return "Not valid array length.";
                case StringId.ImagePopupEmpty:
                    return "(Empty)";
                case StringId.ImagePopupPicture:
                    return "(Picture)";
                case StringId.ColorTabCustom:
                    return "Custom";
                case StringId.ColorTabWeb:
                    return "Web";
                case StringId.ColorTabSystem:
                    return "System";
                // Calculator button captions stay as the key symbols; the CalcButtonMx id returns
                // "M+".
                case StringId.CalcButtonMC:
                    return "MC";
                case StringId.CalcButtonMR:
                    return "MR";
                case StringId.CalcButtonMS:
                    return "MS";
                case StringId.CalcButtonMx:
                    return "M+";
                case StringId.CalcButtonSqrt:
                    return "sqrt";
                case StringId.CalcButtonBack:
                    return "Back";
                case StringId.CalcButtonCE:
                    return "CE";
                case StringId.CalcButtonC:
                    return "C";
                case StringId.CalcError:
                    return "Calculation Error";
                case StringId.TabHeaderButtonPrev:
                    return "Scroll Left";
                case StringId.TabHeaderButtonNext:
                    return "Scroll Right";
                case StringId.TabHeaderButtonClose:
                    return "Close";
                // An ampersand marks the next character as the button's access key, so "&OK" shows
                // OK with the O underlined and responds to Alt+O. The seven buttons use O, C, Y,
                // N, A, R and I, all different, so any of them can share a dialog without two
                // buttons claiming the same key. A literal ampersand would need "&&".
                case StringId.XtraMessageBoxOkButtonText:
                    return "&OK";
                case StringId.XtraMessageBoxCancelButtonText:
                    return "&Cancel";
                case StringId.XtraMessageBoxYesButtonText:
                    return "&Yes";
                case StringId.XtraMessageBoxNoButtonText:
                    return "&No";
                case StringId.XtraMessageBoxAbortButtonText:
                    return "&Abort";
                case StringId.XtraMessageBoxRetryButtonText:
                    return "&Retry";
                case StringId.XtraMessageBoxIgnoreButtonText:
                    return "&Ignore";
                // The edit menu items follow the same access-key rule. U, t, C, P, D and A are all
                // different, so each item in the one menu keeps its own key, and moving an
                // ampersand must keep them unique.
                case StringId.TextEditMenuUndo:
                    return "&Undo";
                case StringId.TextEditMenuCut:
                    return "Cu&t";
                case StringId.TextEditMenuCopy:
                    return "&Copy";
                case StringId.TextEditMenuPaste:
                    return "&Paste";
                case StringId.TextEditMenuDelete:
                    return "&Delete";
                case StringId.TextEditMenuSelectAll:
                    return "Select &All";
                // Tab names and the select-all entry stay literal, unlike the grid-translated
                // group and clause names that follow.
                case StringId.FilterEditorTabText:
                    return "Text";
                case StringId.FilterEditorTabVisual:
                    return "Visual";
                case StringId.FilterShowAll:
                    return "(Select All)";
                // From here, group and clause names come from the grid. TraduzTag is called with a
                // fixed code on every request, and its result is returned unchanged, whatever it
                // is.
                case StringId.FilterGroupAnd:
                    return this.dxGridAlnolor.TraduzTag(130202);
                case StringId.FilterGroupNotAnd:
                    return this.dxGridAlnolor.TraduzTag(130204);
                case StringId.FilterGroupNotOr:
                    return this.dxGridAlnolor.TraduzTag(130205);
                case StringId.FilterGroupOr:
                    return this.dxGridAlnolor.TraduzTag(130203);
                case StringId.FilterClauseAnyOf:
                    return this.dxGridAlnolor.TraduzTag(130206);
                case StringId.FilterClauseBeginsWith:
                    return this.dxGridAlnolor.TraduzTag(130207);
                case StringId.FilterClauseBetween:
                    return this.dxGridAlnolor.TraduzTag(130208);
                // Uses the same code as FilterGroupAnd and as the And group operator further down,
                // so one entry behind 130202 supplies all three strings. Giving them different
                // wording needs a separate code.
                case StringId.FilterClauseBetweenAnd:
                    return this.dxGridAlnolor.TraduzTag(130202);
                case StringId.FilterClauseContains:
                    return this.dxGridAlnolor.TraduzTag(130209);
                case StringId.FilterClauseEndsWith:
                    return this.dxGridAlnolor.TraduzTag(130210);
                case StringId.FilterClauseEquals:
                    return this.dxGridAlnolor.TraduzTag(130211);
                // The greater, less and or-equal forms use 130019 to 130022, and the null checks
                // use 130007 and 130008. These sit outside the 1302xx run used by the neighbouring
                // cases.
                case StringId.FilterClauseGreater:
                    return this.dxGridAlnolor.TraduzTag(130019);
                case StringId.FilterClauseGreaterOrEqual:
                    return this.dxGridAlnolor.TraduzTag(130020);
                case StringId.FilterClauseIsNotNull:
                    return this.dxGridAlnolor.TraduzTag(130008);
                case StringId.FilterClauseIsNull:
                    return this.dxGridAlnolor.TraduzTag(130007);
                case StringId.FilterClauseLess:
                    return this.dxGridAlnolor.TraduzTag(130021);
                case StringId.FilterClauseLessOrEqual:
                    return this.dxGridAlnolor.TraduzTag(130022);
                case StringId.FilterClauseLike:
                    return this.dxGridAlnolor.TraduzTag(130213);
                case StringId.FilterClauseNoneOf:
                    return this.dxGridAlnolor.TraduzTag(130214);
                case StringId.FilterClauseNotBetween:
                    return this.dxGridAlnolor.TraduzTag(130215);
                // Does-not-contain and does-not-equal also use codes in the 1300xx range, 130024
                // and 130018.
                case StringId.FilterClauseDoesNotContain:
                    return this.dxGridAlnolor.TraduzTag(130024);
                case StringId.FilterClauseDoesNotEqual:
                    return this.dxGridAlnolor.TraduzTag(130018);
                case StringId.FilterClauseNotLike:
                    return this.dxGridAlnolor.TraduzTag(130216);
                // The empty-value prompt is translated, but the parameter prompt and the
                // add-parameter menu item next to it are literals, so these texts come from
                // different sources.
                case StringId.FilterEmptyEnter:
                    return this.dxGridAlnolor.TraduzTag(130025);
                case StringId.FilterEmptyParameter:
                    return "<enter a parameter>";
                case StringId.FilterMenuAddNewParameter:
                    return "Add a new parameter ...";
                case StringId.FilterMenuConditionAdd:
                    return this.dxGridAlnolor.TraduzTag(130218);
                case StringId.FilterMenuGroupAdd:
                    return this.dxGridAlnolor.TraduzTag(130219);
                case StringId.FilterMenuClearAll:
                    return this.dxGridAlnolor.TraduzTag(130220);
                case StringId.FilterMenuRowRemove:
                    return this.dxGridAlnolor.TraduzTag(130221);
                // Removing a group is a literal, while adding a condition, adding a group,
                // clearing and removing a row are translated. The tooltips that follow are
                // literals too.
                case StringId.FilterMenuGroupRemove:
                    return "Remove Group";
                case StringId.FilterToolTipNodeAdd:
                    return "Adds a new condition to this group";
                case StringId.FilterToolTipNodeRemove:
                    return "Removes this condition";
                case StringId.FilterToolTipNodeAction:
                    return "Actions";
                case StringId.FilterToolTipValueType:
                    return "Compare with a value / another field's value";
                case StringId.FilterToolTipElementAdd:
                    return "Adds a new item to the list";
                case StringId.FilterToolTipKeysAdd:
                    return "(Use the Insert or Add key)";
                case StringId.FilterToolTipKeysRemove:
                    return "(Use the Delete or Subtract key)";
                // Accessible name reported for the in-place editing control.
                case StringId.ContainerAccessibleEditName:
                    return "Editing control";
                // The text form of the And and Or group operators reuses 130202 and 130203, the
                // codes already used for FilterGroupAnd and FilterGroupOr.
                case StringId.FilterCriteriaToStringGroupOperatorAnd:
                    return this.dxGridAlnolor.TraduzTag(130202);
                case StringId.FilterCriteriaToStringGroupOperatorOr:
                    return this.dxGridAlnolor.TraduzTag(130203);
                // Symbols used when a criterion is written out as text. Unary and binary minus
                // both return "-", and the unary and binary plus both return "+", but each id has
                // its own case.
                case StringId.FilterCriteriaToStringUnaryOperatorBitwiseNot:
                    return "~";
                // The unary IsNull operator uses 130217, a different code from the IsNull clause
                // (130007), so the two texts can differ.
                case StringId.FilterCriteriaToStringUnaryOperatorIsNull:
                    return this.dxGridAlnolor.TraduzTag(130217);
                case StringId.FilterCriteriaToStringUnaryOperatorMinus:
                    return "-";
                case StringId.FilterCriteriaToStringUnaryOperatorNot:
                    return "Not";
                case StringId.FilterCriteriaToStringUnaryOperatorPlus:
                    return "+";
                case StringId.FilterCriteriaToStringBinaryOperatorBitwiseAnd:
                    return "&";
                case StringId.FilterCriteriaToStringBinaryOperatorBitwiseOr:
                    return "|";
                case StringId.FilterCriteriaToStringBinaryOperatorBitwiseXor:
                    return "^";
                case StringId.FilterCriteriaToStringBinaryOperatorDivide:
                    return "/";
                case StringId.FilterCriteriaToStringBinaryOperatorEqual:
                    return "=";
                case StringId.FilterCriteriaToStringBinaryOperatorGreater:
                    return ">";
                case StringId.FilterCriteriaToStringBinaryOperatorGreaterOrEqual:
                    return ">=";
                case StringId.FilterCriteriaToStringBinaryOperatorLess:
                    return "<";
                case StringId.FilterCriteriaToStringBinaryOperatorLessOrEqual:
                    return "<=";
                case StringId.FilterCriteriaToStringBinaryOperatorLike:
                    return "Like";
                case StringId.FilterCriteriaToStringBinaryOperatorMinus:
                    return "-";
                case StringId.FilterCriteriaToStringBinaryOperatorModulo:
                    return "%";
                case StringId.FilterCriteriaToStringBinaryOperatorMultiply:
                    return "*";
                // Not-equal is written "<>".
                case StringId.FilterCriteriaToStringBinaryOperatorNotEqual:
                    return "<>";
                case StringId.FilterCriteriaToStringBinaryOperatorPlus:
                    return "+";
                case StringId.FilterCriteriaToStringBetween:
                    return "Between";
                case StringId.FilterCriteriaToStringIn:
                    return "In";
                case StringId.FilterCriteriaToStringIsNotNull:
                    return "Is Not Null";
                case StringId.FilterCriteriaToStringNotLike:
                    return "Not Like";
                // Function names are literals. Some keep the function's own spelling, such as
                // IsNull, Len and Substring, while others are spaced into words, such as "To str"
                // or "Char index".
                case StringId.FilterCriteriaToStringFunctionIif:
                    return "Iif";
                case StringId.FilterCriteriaToStringFunctionIsNull:
                    return "IsNull";
                case StringId.FilterCriteriaToStringFunctionLen:
                    return "Len";
                case StringId.FilterCriteriaToStringFunctionLower:
                    return "Lower";
                case StringId.FilterCriteriaToStringFunctionNone:
                    return "None";
                case StringId.FilterCriteriaToStringFunctionSubstring:
                    return "Substring";
                case StringId.FilterCriteriaToStringFunctionTrim:
                    return "Trim";
                case StringId.FilterCriteriaToStringFunctionUpper:
                    return "Upper";
                // Relative date constants are literals. The "Today" and "Now" here are separate
                // ids from the Today and Now function names further down, which return the same
                // words.
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisYear:
                    return "This year";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisMonth:
                    return "This month";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeLastWeek:
                    return "Last week";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisWeek:
                    return "This week";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeYesterday:
                    return "Yesterday";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeToday:
                    return "Today";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNow:
                    return "Now";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeTomorrow:
                    return "Tomorrow";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeDayAfterTomorrow:
                    return "Day after tomorrow";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextWeek:
                    return "Next week";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeTwoWeeksAway:
                    return "Two weeks away";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextMonth:
                    return "Next month";
                case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextYear:
                    return "Next year";
                // Outlook-style interval names use consecutive codes 130231 to 130243 in the same
                // order as the cases. IsSameDay below takes 130230, just before this run.
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalBeyondThisYear:
                    return this.dxGridAlnolor.TraduzTag(130231);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisYear:
                    return this.dxGridAlnolor.TraduzTag(130232);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisMonth:
                    return this.dxGridAlnolor.TraduzTag(130233);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalNextWeek:
                    return this.dxGridAlnolor.TraduzTag(130234);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisWeek:
                    return this.dxGridAlnolor.TraduzTag(130235);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalTomorrow:
                    return this.dxGridAlnolor.TraduzTag(130236);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalToday:
                    return this.dxGridAlnolor.TraduzTag(130237);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalYesterday:
                    return this.dxGridAlnolor.TraduzTag(130238);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisWeek:
                    return this.dxGridAlnolor.TraduzTag(130239);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLastWeek:
                    return this.dxGridAlnolor.TraduzTag(130240);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisMonth:
                    return this.dxGridAlnolor.TraduzTag(130241);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisYear:
                    return this.dxGridAlnolor.TraduzTag(130242);
                case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalPriorThisYear:
                    return this.dxGridAlnolor.TraduzTag(130243);
                // The custom-function and string-function names return to literal text.
                case StringId.FilterCriteriaToStringFunctionCustom:
                    return "Custom";
                case StringId.FilterCriteriaToStringFunctionCustomNonDeterministic:
                    return "Custom non deterministic";
                case StringId.FilterCriteriaToStringFunctionIsNullOrEmpty:
                    return "Is null or empty";
                case StringId.FilterCriteriaToStringFunctionConcat:
                    return "Concat";
                case StringId.FilterCriteriaToStringFunctionAscii:
                    return "Ascii";
                case StringId.FilterCriteriaToStringFunctionChar:
                    return "Char";
                case StringId.FilterCriteriaToStringFunctionToStr:
                    return "To str";
                case StringId.FilterCriteriaToStringFunctionReplace:
                    return "Replace";
                case StringId.FilterCriteriaToStringFunctionReverse:
                    return "Reverse";
                case StringId.FilterCriteriaToStringFunctionInsert:
                    return "Insert";
                case StringId.FilterCriteriaToStringFunctionCharIndex:
                    return "Char index";
                case StringId.FilterCriteriaToStringFunctionRemove:
                    return "Remove";
                // The math function names are literals, mostly the function's own short name;
                // BigMul is spaced as "Big mul".
                case StringId.FilterCriteriaToStringFunctionAbs:
                    return "Abs";
                case StringId.FilterCriteriaToStringFunctionSqr:
                    return "Sqr";
                case StringId.FilterCriteriaToStringFunctionCos:
                    return "Cos";
                case StringId.FilterCriteriaToStringFunctionSin:
                    return "Sin";
                case StringId.FilterCriteriaToStringFunctionAtn:
                    return "Atn";
                case StringId.FilterCriteriaToStringFunctionExp:
                    return "Exp";
                case StringId.FilterCriteriaToStringFunctionLog:
                    return "Log";
                case StringId.FilterCriteriaToStringFunctionRnd:
                    return "Rnd";
                case StringId.FilterCriteriaToStringFunctionTan:
                    return "Tan";
                case StringId.FilterCriteriaToStringFunctionPower:
                    return "Power";
                case StringId.FilterCriteriaToStringFunctionSign:
                    return "Sign";
                case StringId.FilterCriteriaToStringFunctionRound:
                    return "Round";
                case StringId.FilterCriteriaToStringFunctionCeiling:
                    return "Ceiling";
                case StringId.FilterCriteriaToStringFunctionFloor:
                    return "Floor";
                case StringId.FilterCriteriaToStringFunctionMax:
                    return "Max";
                case StringId.FilterCriteriaToStringFunctionMin:
                    return "Min";
                case StringId.FilterCriteriaToStringFunctionAcos:
                    return "Acos";
                case StringId.FilterCriteriaToStringFunctionAsin:
                    return "Asin";
                case StringId.FilterCriteriaToStringFunctionAtn2:
                    return "Atn2";
                case StringId.FilterCriteriaToStringFunctionBigMul:
                    return "Big mul";
                case StringId.FilterCriteriaToStringFunctionCosh:
                    return "Cosh";
                case StringId.FilterCriteriaToStringFunctionLog10:
                    return "Log10";
                case StringId.FilterCriteriaToStringFunctionSinh:
                    return "Sinh";
                case StringId.FilterCriteriaToStringFunctionTanh:
                    return "Tanh";
                case StringId.FilterCriteriaToStringFunctionPadLeft:
                    return "Pad left";
                case StringId.FilterCriteriaToStringFunctionPadRight:
                    return "Pad right";
                // Date-difference names follow one pattern, "Date diff" plus the unit, from tick
                // up to year.
                case StringId.FilterCriteriaToStringFunctionDateDiffTick:
                    return "Date diff tick";
                case StringId.FilterCriteriaToStringFunctionDateDiffSecond:
                    return "Date diff second";
                case StringId.FilterCriteriaToStringFunctionDateDiffMilliSecond:
                    return "Date diff millisecond";
                case StringId.FilterCriteriaToStringFunctionDateDiffMinute:
                    return "Date diff minute";
                case StringId.FilterCriteriaToStringFunctionDateDiffHour:
                    return "Date diff hour";
                case StringId.FilterCriteriaToStringFunctionDateDiffDay:
                    return "Date diff day";
                case StringId.FilterCriteriaToStringFunctionDateDiffMonth:
                    return "Date diff month";
                case StringId.FilterCriteriaToStringFunctionDateDiffYear:
                    return "Date diff year";
                case StringId.FilterCriteriaToStringFunctionGetDate:
                    return "Get date";
                // Date-part getters read "Get" plus the part, from millisecond up to time of day.
                case StringId.FilterCriteriaToStringFunctionGetMilliSecond:
                    return "Get millisecond";
                case StringId.FilterCriteriaToStringFunctionGetSecond:
                    return "Get second";
                case StringId.FilterCriteriaToStringFunctionGetMinute:
                    return "Get minute";
                case StringId.FilterCriteriaToStringFunctionGetHour:
                    return "Get hour";
                case StringId.FilterCriteriaToStringFunctionGetDay:
                    return "Get day";
                case StringId.FilterCriteriaToStringFunctionGetMonth:
                    return "Get month";
                case StringId.FilterCriteriaToStringFunctionGetYear:
                    return "Get year";
                case StringId.FilterCriteriaToStringFunctionGetDayOfWeek:
                    return "Get day of week";
                case StringId.FilterCriteriaToStringFunctionGetDayOfYear:
                    return "Get day of year";
                case StringId.FilterCriteriaToStringFunctionGetTimeOfDay:
                    return "Get time of day";
                case StringId.FilterCriteriaToStringFunctionNow:
                    return "Now";
                case StringId.FilterCriteriaToStringFunctionUtcNow:
                    return "Utc now";
                case StringId.FilterCriteriaToStringFunctionToday:
                    return "Today";
                // Add-function names likewise read "Add" plus the unit, from a whole time span
                // down to ticks and up to years.
                case StringId.FilterCriteriaToStringFunctionAddTimeSpan:
                    return "Add time span";
                case StringId.FilterCriteriaToStringFunctionAddTicks:
                    return "Add ticks";
                case StringId.FilterCriteriaToStringFunctionAddMilliSeconds:
                    return "Add milliseconds";
                case StringId.FilterCriteriaToStringFunctionAddSeconds:
                    return "Add seconds";
                case StringId.FilterCriteriaToStringFunctionAddMinutes:
                    return "Add minutes";
                case StringId.FilterCriteriaToStringFunctionAddHours:
                    return "Add hours";
                case StringId.FilterCriteriaToStringFunctionAddDays:
                    return "Add days";
                case StringId.FilterCriteriaToStringFunctionAddMonths:
                    return "Add months";
                case StringId.FilterCriteriaToStringFunctionAddYears:
                    return "Add years";
                // Composite format with {0} for the line and {1} for the character position; both
                // placeholders must stay.
                case StringId.FilterCriteriaInvalidExpressionEx:
                    return "The specified expression contains invalid symbols (line {0}, character {1}).";
                case StringId.FilterCriteriaInvalidExpression:
                    return "The specified expression is invalid.";
                case StringId.Apply:
                    return "Apply";
                case StringId.PreviewPanelText:
                    return "Preview:";
                case StringId.TransparentBackColorNotSupported:
                    return "This control does not support transparent background colors";
                // The date/time operator menu caption is translated (130201), while the constants
                // menu caption just below it is a literal.
                case StringId.FilterDateTimeOperatorMenuCaption:
                    return this.dxGridAlnolor.TraduzTag(130201);
                case StringId.FilterDateTimeConstantMenuCaption:
                    return "Date and time constants";
                case StringId.FilterCriteriaToStringFunctionIsSameDay:
                    return this.dxGridAlnolor.TraduzTag(130230);
                // Pipe-separated text of twelve segments, two of them empty between "Beyond" and
                // "Next week"; if the consumer splits on '|', dropping the empties would shift
                // every later label. The last segment is a composite format whose {0} gets the
                // custom formats yyyy and MMMM, giving the four-digit year, a comma and the
                // culture's full month name.
                case StringId.FilterOutlookDateText:
                    return "Show all|Show Empty|Filter by a specific date:|Beyond|||Next week|Today|This week|This month|Earlier|{0:yyyy}, {0:MMMM}";
                // Names for the true, false and default states of a three-state boolean setting.
                case StringId.DefaultBooleanTrue:
                    return "True";
                case StringId.DefaultBooleanFalse:
                    return "False";
                case StringId.DefaultBooleanDefault:
                    return "Default";
                // Progress captions. ProgressCancel returns "Cancel", the same text as the dialog
                // Cancel id, but as its own case.
                case StringId.ProgressExport:
                    return "Exporting";
                case StringId.ProgressPrinting:
                    return "Printing";
                case StringId.ProgressCreateDocument:
                    return "Creating document";
                case StringId.ProgressCancel:
                    return "Cancel";
                case StringId.ProgressCancelPending:
                    return "Cancel pending";
                case StringId.ProgressLoadingData:
                    return "Loading data";
                // Aggregate names used in filters. Max and Min repeat the math function names
                // above, but they are separate ids.
                case StringId.FilterAggregateAvg:
                    return "Avg";
                case StringId.FilterAggregateCount:
                    return "Count";
                case StringId.FilterAggregateExists:
                    return "Exists";
                case StringId.FilterAggregateMax:
                    return "Max";
                case StringId.FilterAggregateMin:
                    return "Min";
                case StringId.FilterAggregateSum:
                    return "Sum";
                // Ids with no case break out here and are answered by the base Localizer, so
                // adding a case is the way to override one more string.
                default:
                    break;
            }
            return base.GetLocalizedString(id);
        }
    }
}
