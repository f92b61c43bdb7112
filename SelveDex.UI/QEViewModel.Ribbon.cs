/*
 * Keeps the ribbon's sura, juz, hizb and verse combo boxes in step with one another, renders a
 * verse range of a script or transliteration into WPF paragraphs, and starts text searches. Every
 * combo index is a 1-based value from a detail array minus one. The detail arrays SDetail,
 * JDetail, HDetail, LDetail, RDetail and RADetail, their counts, and ScriptContents are shared
 * state: the matching Load* method must fill them before they are read here. AlterValue hands its
 * result back through the BracketVal field, so each verse's label is read straight after the call
 * that sets it. SearchRequest returns whatever Gl_Ser holds, and SearchJob is the method in this
 * file that assigns Gl_Ser.
 */
using System;

using System.Media;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using SelveDex.DataObjects.Tables;
using SelveDex.DataObjects.Events;
using SelveDex.Business.Interfaces;
using SandRibbon = Divelements.SandRibbon;
using System.Globalization;
using System.Data.SqlClient;
using System.Data;

using Quran.ErrorManagement;


namespace SelveDex.UI
{
    public partial class QEViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region SandRibbon

        // Populate Verses
        public void PopulateVerses(SandRibbon.ComboBox cmbFVerse, SandRibbon.ComboBox cmbTVerse)
        {
            // Both lists are cleared first, so repeated calls rebuild them rather than append. The
            // from and to lists get identical items, which is why combo index i always maps to the
            // verse in SDetail row i.
            cmbFVerse.Items.Clear();
            cmbTVerse.Items.Clear();
            // Only the first SDetailInd rows of SDetail are valid, so LoadVerses must have run for
            // the current sura before this loop. AssignSuraHizbBySDetail keeps that order.
            for (int i = 0; i < SDetailInd; i++)
            {
                cmbFVerse.Items.Add(new SandRibbon.ComboBoxItem(SDetail[i, 2].ToString()));
                cmbTVerse.Items.Add(new SandRibbon.ComboBoxItem(SDetail[i, 2].ToString()));
            }
        }

        // Assign SearchDetail to Dropdowns
        public void AssignSDetail(SandRibbon.ComboBox cmbJuz, SandRibbon.ComboBox cmbFVerse, SandRibbon.ComboBox cmbTVerse, SandRibbon.ComboBox cmbHizb)
        {
            if (SDetailInd > 0)
            {
                // The arrays hold 1-based numbers and the combos are 0-based. For example,
                // SDetail[0, 0] = 3 selects item index 2.
                cmbJuz.SelectedIndex = SDetail[0, 0] - 1;
                cmbFVerse.SelectedIndex = SDetail[0, 2] - 1;
                // The to-verse is taken from the last valid row, so the initial range covers the
                // whole loaded sura.
                cmbTVerse.SelectedIndex = SDetail[SDetailInd - 1, 2] - 1;
                // The Hizb combo has two modes, told apart only by its item count. With 240 items
                // it is indexed by SDetail column 3. Otherwise it is reloaded with LoadRukus for
                // the sura in column 1 and indexed by column 4.
                if (cmbHizb.Items.Count == 240)
                    cmbHizb.SelectedIndex = SDetail[0, 3] - 1;
                else
                {
                    LoadRukus(cmbHizb, "IndoPak", SDetail[0, 1]);
                    cmbHizb.SelectedIndex = SDetail[0, 4] - 1;
                }
            }
        }

        // Assign Juz/Hizb to Dropdown by SearchDetail
        public void AssignJuzHizbBySDetail(SandRibbon.ComboBox cmbJuz, SandRibbon.ComboBox cmbFVerse, SandRibbon.ComboBox cmbHizb)
        {
            if (SDetailInd > 0)
            {
                // This is a linear scan for the first row whose verse number equals the selected
                // from-verse. If none matches, the juz and hizb selections stay unchanged.
                for (short Ind = 0; Ind < SDetailInd; Ind++)
                    if (cmbFVerse.SelectedIndex + 1 == SDetail[Ind, 2])
                    {
                        cmbJuz.SelectedIndex = SDetail[Ind, 0] - 1;
                        if (cmbHizb.Items.Count == 240)
                            cmbHizb.SelectedIndex = SDetail[Ind, 3] - 1;
                        else
                        {
                            cmbHizb.SelectedIndex = SDetail[Ind, 4] - 1;
                        }
                        // The loop stops at the first match, so a later row with the same verse
                        // number is never used.
                        break;
                    }
            }
        }

        // Assign Sura/Hizb to Dropdown by Juz detail
        public void AssignSuraHizbBySDetail(SandRibbon.ComboBox cmbSura, SandRibbon.ComboBox cmbFVerse, SandRibbon.ComboBox cmbTVerse, SandRibbon.ComboBox cmbHizb)
        {
            if (JDetailInd > 0)
            {
                // The verse lists are reloaded only when the juz starts in a different sura than
                // the one selected. This avoids clearing the user's verse range needlessly.
                if (cmbSura.SelectedIndex + 1 != JDetail[0, 0])
                {
                    cmbSura.SelectedIndex = JDetail[0, 0] - 1;
                    LoadVerses(JDetail[0, 0]);
                    // LoadVerses must precede PopulateVerses, because PopulateVerses reads the
                    // SDetail rows that LoadVerses fills.
                    PopulateVerses(cmbFVerse, cmbTVerse);
                    if (cmbHizb.Items.Count != 240)
                        LoadRukus(cmbHizb, "IndoPak", JDetail[0, 0]);
                }
                cmbFVerse.SelectedIndex = JDetail[0, 1] - 1;
                // This keeps the range non-empty. If the new start lies past the current end, the
                // end jumps to the last verse. For example, start index 10 with end index 4 moves
                // the end to Items.Count - 1.
                if (cmbFVerse.SelectedIndex > cmbTVerse.SelectedIndex)
                    cmbTVerse.SelectedIndex = cmbTVerse.Items.Count - 1;
                // JDetail columns 2 and 3 feed the Hizb combo in its two modes, just as SDetail
                // columns 3 and 4 do in the other methods.
                if (cmbHizb.Items.Count == 240)
                    cmbHizb.SelectedIndex = JDetail[0, 2] - 1;
                else
                {
                    cmbHizb.SelectedIndex = JDetail[0, 3] - 1;
                }
            }
        }

        // Assign Sura to Dropdown by Hizb
        public void AssignSuraByHizbSDetail(SandRibbon.ComboBox cmbJuz, SandRibbon.ComboBox cmbSura, SandRibbon.ComboBox cmbFVerse, SandRibbon.ComboBox cmbTVerse, SandRibbon.ComboBox cmbHizb)
        {
            // The selected index is turned into a 1-based hizb number via a string round-trip. For
            // example, index 4 gives HizbNo 5; an index of -1 gives 0.
            short HizbNo = short.Parse(cmbHizb.SelectedIndex.ToString());
            HizbNo++;
            if (cmbHizb.Items.Count == 240)
            {
                // In the 240-item mode, HDetail is reloaded for this hizb and only its first row
                // is used. That row's columns 0, 1 and 4 give the juz, sura and starting verse.
                LoadVersesHizb(HizbNo);
                if (HDetailInd > 0)
                {
                    cmbJuz.SelectedIndex = HDetail[0, 0] - 1;
                    if (cmbSura.SelectedIndex + 1 != HDetail[0, 1])
                    {
                        cmbSura.SelectedIndex = HDetail[0, 1] - 1;
                        LoadVerses(HDetail[0, 1]);
                        PopulateVerses(cmbFVerse, cmbTVerse);
                    }
                    cmbFVerse.SelectedIndex = HDetail[0, 4] - 1;
                    // In this branch the range always ends at the sura's last verse, whatever the
                    // to-verse was before.
                    cmbTVerse.SelectedIndex = cmbTVerse.Items.Count - 1;
                }
            }
            else
            {
                // In the other mode there is no reload. The current SDetail rows are searched for
                // the first one whose column 4 equals the 1-based hizb selection. Because SDetail
                // is not reloaded here, only entries within the already loaded sura can match.
                if (SDetailInd > 0)
                {
                    for (short Ind = 0; Ind < SDetailInd; Ind++)
                        if (cmbHizb.SelectedIndex + 1 == SDetail[Ind, 4])
                        {
                            cmbJuz.SelectedIndex = SDetail[Ind, 0] - 1;
                            cmbFVerse.SelectedIndex = SDetail[Ind, 2] - 1;
                            if (cmbFVerse.SelectedIndex > cmbTVerse.SelectedIndex)
                                cmbTVerse.SelectedIndex = cmbTVerse.Items.Count - 1;
                            break;
                        }
                }
            }
        }

        // Writes the verse number in the digits of the language into BracketVal
        private void AlterValue(int AVal, string Lang)
        {
            try
            {
                // The result is written to BracketVal rather than returned, so callers must read
                // BracketVal before the next call overwrites it.
                string AbjadNumber, AbjadChar, DigitCode;
                byte[] Numbers;
                if (Lang == "Urdu" || Lang == "Arabic" || Lang == "Arabic-IndoPak")
                {
                    AbjadNumber = "";
                    AbjadChar = "";

                    AbjadNumber = AVal.ToString();
                    //     Abjad( zero To number)
                    AbjadChar = "";
                    // The loop takes the decimal string one character at a time. Subtracting 48,
                    // the ASCII code of '0', turns each character into its digit value.
                    while (AbjadNumber.Length > 0)
                    {
                        DigitCode = "";
                        Numbers = System.Text.Encoding.ASCII.GetBytes(AbjadNumber.Substring(0, 1));
                        AVal = (Numbers[0] - 48);
                        if (Lang == "Arabic")
                        {
                            // The digit is appended to a hex prefix to form a Unicode code point.
                            // For "Arabic", digit 7 gives "0667", which is U+0667. The "Urdu" and
                            // other branches use the U+06F0 to U+06F9 digit range instead, so 7
                            // gives U+06F7.
                            DigitCode = "066" + AVal;
                            AbjadChar += Convert.ToChar(Int16.Parse(DigitCode, System.Globalization.NumberStyles.HexNumber));
                        }
                        else if (Lang == "Urdu")
                        {
                            DigitCode = "06F" + AVal;
                            AbjadChar += Convert.ToChar(Int16.Parse(DigitCode, System.Globalization.NumberStyles.HexNumber));
                        }
                        else
                        {
                            DigitCode = "06F" + AVal;
                            AbjadChar += Convert.ToChar(Int16.Parse(DigitCode, System.Globalization.NumberStyles.HexNumber));
                        }
                        // The first character is dropped each pass, so a number like 123 gives
                        // three characters in order, and the loop ends when the string is empty.
                        if (AbjadNumber.Length > 1)
                            AbjadNumber = AbjadNumber.Substring(1, AbjadNumber.Length - 1);
                        else
                            AbjadNumber = "";
                    }
                    // The digits are wrapped in parentheses padded with no-break spaces (U+00A0).
                    // The third form starts with a right-to-left mark (U+200F) and uses the ornate
                    // parentheses U+FD3F and U+FD3E.
                    if (Lang == "Arabic")
                        BracketVal = " (" + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber)) + AbjadChar + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber)) + ")" + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber));
                    else if (Lang == "Urdu")
                        BracketVal = " (" + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber)) + AbjadChar + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber)) + ")" + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber));
                    else
                        BracketVal = Convert.ToChar(Int16.Parse("200F", System.Globalization.NumberStyles.HexNumber)) + "\uFD3F" + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber)) + AbjadChar + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber)) + "\uFD3E" + Convert.ToChar(Int16.Parse("00A0", System.Globalization.NumberStyles.HexNumber));
                }
                else
                    BracketVal = " (" + AVal + ") ";
            }
            catch (SystemException e)
            {
                // On a SystemException, only the message is shown and BracketVal keeps its
                // previous value.
                System.Windows.MessageBox.Show(e.Message);
            }
        }


        // Populate Script frame
        public Run[] PopulateScriptFrame(Paragraph parScriptHeader, Paragraph parScriptDetail, short suraNo, short Fverse, short Tverse, short ScriptIndex, string ScriptType, System.Windows.Media.Color Fore_Color)
        {
            // SIndex is the last filled slot in runS. Slot 0 is always the header line, slot 1 is
            // the Bismillah when shown, and verse runs follow.
            int SIndex = 0;
            int Verse_No = 1;
            short resourceID = 0;
            short langID;
            int TopLine = 20;
            int LineHeight = 25;
            
            string Bismillah = "";
            string Fauzubillah = "";
            string AlignDir = "Right";
            string LanguageName = "";
            string FName = "_TORNEVO_IslamicFont";
            // The incoming ScriptIndex is 1-based and becomes the 0-based RDetail row. RDetail
            // column 1 gives the resource id and column 2 the language id.
            ScriptIndex--;

            // runS is reset to a single slot and grown one run at a time. Both paragraphs are
            // cleared so that a new selection replaces the old text.
            Array.Resize(ref runS, 1);
            parScriptHeader.Inlines.Clear();
            parScriptDetail.Inlines.Clear();

            // Retrieve detail from Script selected
            resourceID = RDetail[ScriptIndex, 1] ;
            langID = RDetail[ScriptIndex, 2] ;
            // LoadSuraLangDetail must run before LDetail is read. Row 0 then supplies the language
            // name passed to AlterValue, the direction, and the font. The defaults set above are
            // overwritten here.
            LoadSuraLangDetail(suraNo, langID);
            LanguageName = LDetail[0, 1];
            AlignDir = LDetail[0, 2];
            FName = LDetail[0, 3];
            // LoadVerseContents fills ScriptContents with one entry per verse from Fverse to
            // Tverse, which the verse loop below indexes from 0.
            LoadVerseContents(suraNo, Fverse, Tverse, resourceID);

            // Right-to-left text is drawn 10 points larger than the base FontSize; other
            // directions use the base size.
            if (AlignDir == "Right")
                TopLine = 10;
            else
                TopLine = 0;

            // Sura 9 gets no Bismillah, and its header is just the LDetail[1, 0] line.
            if (suraNo != 9)
            {
                if (ScriptType == "Usmani")
                    Bismillah = LDetail[0, 0];
                else
                    Bismillah = "بِسۡمِ اللهِ الرَّحۡمٰنِ الرَّحِيۡمِ ";

                Fauzubillah = LDetail[1, 0];
            }
            else
                Fauzubillah = LDetail[1, 0];
            runS[0] = new Run();
            runS[0].Text = Fauzubillah  ;
            Verse_No = Fverse;
            // The Bismillah run is added only when the range starts at verse 1 of a sura other
            // than 9. Its leading newline puts it below the header line.
            if (Fverse == 1 & suraNo != 9)
            {
                SIndex++;
                Array.Resize(ref runS, runS.Length + 1);
                runS[SIndex] = new Run();
                runS[SIndex].Text = "\n" + Bismillah;
                parScriptHeader.Inlines.Add(runS[0]);
                parScriptHeader.Inlines.Add(runS[1]);
            }
            else
            {
                parScriptHeader.Inlines.Add(runS[0]);
            }
            parScriptHeader.FontWeight = FontWeights.Bold;
            parScriptHeader.FontFamily = new FontFamily(FName);
            parScriptHeader.FontSize = FontSize + TopLine;
            parScriptHeader.Foreground = Brushes.Green;

            // There is one run per verse. For example, sura 2 with verses 3 to 5 produces runs 1
            // to 3 after the header, so the returned array has length 4.
            for (int i = 0; i < Tverse - Fverse + 1; i++)
            {
                SIndex++;
                Array.Resize(ref runS, runS.Length + 1);
                runS[SIndex] = new Run();
                // The verse label is built just before it is appended, because AlterValue leaves
                // its result in the shared BracketVal field.
                AlterValue(Verse_No, LanguageName);
                Verse_No ++;
                runS[SIndex].Text = ScriptContents[i] + BracketVal;
                parScriptDetail.Inlines.Add(runS[SIndex]);
            }
            parScriptDetail.FontWeight = FontWeights.Normal;
            parScriptDetail.FontFamily = new FontFamily(FName);
            parScriptDetail.FontSize = FontSize + TopLine;
            parScriptDetail.Foreground = new SolidColorBrush(Fore_Color);
            parScriptDetail.LineHeight = LineHeight;
            parScriptHeader.LineHeight = LineHeight;
            if (AlignDir == "Left")
            {
                parScriptHeader.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                parScriptDetail.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            }
            else
            {
                parScriptHeader.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                parScriptDetail.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            }
            // Setting ScriptContents to null and then resizing it leaves it as a new empty array
            // rather than null.
            ScriptContents = null;
            Array.Resize(ref ScriptContents, 0);
            return runS;
        }

        // Populate Transliteration frame
        public Run[] PopulateTransFrame(Paragraph parTransHeader, Paragraph parTransDetail, short suraNo, short Fverse, short Tverse, short ScriptIndex, string ScriptType, System.Windows.Media.Color Fore_Color)
        {
            int SIndex = 0;
            int Verse_No = 1;
            short langID;
            int TopLine = 10;
            int LineHeight = 25;
            short resourceID = 0;
            string Bismillah = "";
            string Fauzubillah = "";
            string AlignDir = "Left";
            string LanguageName = "";
            string FName = "Tahoma";

            // Transliteration rows are picked with an offset of 3 instead of 1, so ScriptIndex 4
            // reads RDetail row 1.
            ScriptIndex -= 3;

            Array.Resize(ref runT, 1);
            parTransHeader.Inlines.Clear();
            parTransDetail.Inlines.Clear();
            resourceID = RDetail[ScriptIndex, 1] ;
            langID = RDetail[ScriptIndex, 2] ;
            LoadSuraLangDetail(suraNo, langID);
            LanguageName = LDetail[0, 1];
            AlignDir = LDetail[0, 2];
            FName = LDetail[0, 3];
            LoadVerseContents(suraNo, Fverse, Tverse, resourceID);
            if (AlignDir == "Right")
                TopLine = 10;
            else
                TopLine = 0;
            if (suraNo != 9)
            {
                // When this five-character sequence occurs after the first character, it is
                // swapped for the three-character form. The +5 skips exactly the matched text, and
                // the rest of the string is kept.
                if (LDetail[0, 0].IndexOf("للَّه", 0) > 0)
                {
                    Bismillah = LDetail[0, 0].Substring(0, LDetail[0, 0].IndexOf("للَّه", 0));
                    Bismillah += "لله";
                    Bismillah += LDetail[0, 0].Substring(LDetail[0, 0].IndexOf("للَّه", 0) + 5);
                }
                else
                {
                    Bismillah = LDetail[0, 0];
                }
                Fauzubillah = LDetail[1, 0];
            }
            else
                Fauzubillah = LDetail[0, 0];

            runT[0] = new Run();
            runT[0].Text = Fauzubillah;

            if (Fverse == 1 & suraNo != 9)
            {
                SIndex++;
                Array.Resize(ref runT, runT.Length + 1);
                runT[SIndex] = new Run();
                runT[SIndex].Text = "\n" + Bismillah;
                parTransHeader.Inlines.Add(runT[0]);
                parTransHeader.Inlines.Add(runT[1]);
            }
            else
                parTransHeader.Inlines.Add(runT[0]);

            parTransHeader.FontWeight = FontWeights.Bold;
            parTransHeader.FontFamily = new FontFamily(FName);
            parTransHeader.FontSize = FontSize + TopLine;
            parTransHeader.Foreground = Brushes.Green;
            int i = 0;
            Verse_No = Fverse;
            for (i = 0; i < Tverse - Fverse + 1; i++)
            {
                SIndex++;
                Array.Resize(ref runT, runT.Length + 1);
                runT[SIndex] = new Run();
                AlterValue(Verse_No, LanguageName);
                // Here the verse number is incremented after the text is built, but the label
                // still matches, because AlterValue already consumed Verse_No.
                runT[SIndex].Text = ScriptContents[i] + BracketVal;
                Verse_No ++;
                parTransDetail.Inlines.Add(runT[SIndex]);
            }
            parTransDetail.FontWeight = FontWeights.Normal;
            parTransDetail.FontFamily = new FontFamily(FName);
            parTransDetail.FontSize = FontSize + TopLine;
            parTransDetail.Foreground = new SolidColorBrush(Fore_Color);
            parTransDetail.LineHeight = LineHeight;
            parTransHeader.LineHeight = LineHeight;
            if (AlignDir == "Left")
            {
                parTransHeader.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                parTransDetail.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            }
            else
            {
                parTransHeader.FlowDirection = System.Windows.FlowDirection.RightToLeft;
                parTransDetail.FlowDirection = System.Windows.FlowDirection.RightToLeft;
            }
            ScriptContents = null;
            Array.Resize(ref ScriptContents, 0);
            return runT;
        }

        #endregion

        #region SearchCombo

        // Search Request
        public DataEventArgs<VerseResources> SearchRequest(Paragraph parSearchHeader, Paragraph parSearchDetail, string Question, short SuraRequest, short LanguageRequest)
        {
           
            // Earlier results are cleared, and the query and target paragraph are kept in the Gl_
            // fields for use outside this method.
            searchResult.Clear();
            // The question is wrapped in '%', the SQL LIKE wildcard, so it matches text containing
            // it anywhere.
            Question = '%' + Question + '%';
            Gl_Question = Question;
            GL_parSearchDetail = parSearchDetail;

            // The loader is chosen by two tests: whether a sura is given (SuraRequest > 0) or not
            // (0), and whether RADetail[LanguageRequest, 1] is 1 or 0. The flag-1 loaders get
            // column 3, and the flag-0 loaders get column 0. A negative sura or any other flag
            // value runs no loader.
            if (SuraRequest == 0 & RADetail[LanguageRequest, 1] == 1)
                LoadSResultOne(Question, RADetail[LanguageRequest, 3] );
            else if (SuraRequest > 0 & RADetail[LanguageRequest, 1] == 1)
                LoadSResultTwo(Question, RADetail[LanguageRequest, 3], SuraRequest);
            else if (SuraRequest > 0 & RADetail[LanguageRequest, 1] == 0)
                LoadSResultThree(Question, RADetail[LanguageRequest, 0], SuraRequest);
            else if (SuraRequest == 0 & RADetail[LanguageRequest, 1] == 0)
                LoadSResultFour(Question, RADetail[LanguageRequest, 0]);
            // Gl_Ser is returned as it stands after the loader. If no loader ran or none set it,
            // this is the previous search's value.
            return Gl_Ser;
        }

        /// <summary>
        /// Stores the search event arguments in Gl_Ser, the field that SearchRequest returns.
        /// </summary>
        private void SearchJob(DataEventArgs<VerseResources> e)
        {
            Gl_Ser = e;
        }

        #endregion
    }
}
