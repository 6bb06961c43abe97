/*
 * Tests that drive BanksListForm, BankDetailForm and OfficeDetailForm as a user would: setting
 * control text, clicking tool strip items and buttons, and raising grid mouse handlers through
 * reflection. They then check the grid texts and the database. A modal dialog blocks the click
 * that opens it, so When registers an Application.Idle handler before that click. The handler runs
 * inside the dialog's message loop, finds the newest visible matching form, unhooks itself and
 * acts on it. Answer uses When to close the next message box with a chosen result. A When
 * registered inside a handler catches a dialog opened from that dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;
using TestTrueDBApp;
using Xunit;

namespace TestTrueDBApp.Tests
{
    /// <summary>
    /// The jobs of the list, bank and office forms, driven as a user does: fields, buttons, clicks.
    /// The modal dialogs are answered from Application.Idle while they show.
    /// </summary>
    public class FormsTests
    {
        private static void When(Func<Form, bool> match, Action<Form> act)
        {
            // Starts as null so the lambda can name itself when it unsubscribes.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // The last visible match in OpenForms is the most recently opened one. If none
                // exists yet, the handler returns and stays hooked for the next idle.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                // Unhooking before acting means each registration handles one form at most, even
                // when act opens another dialog whose idle events would otherwise call it again.
                Application.Idle -= idle;
                act(form);
            };
            Application.Idle += idle;
        }

        private static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        /// <summary>
        /// Answers the next message box, returning its caption.
        /// </summary>
        private static List<string> Answer(DialogResult result)
        {
            var captions = new List<string>();
            // Matched by runtime type name, so no reference to the message box type is needed.
            // Setting DialogResult on a modal form closes it. The caption is added only when the
            // box shows, so callers read the list afterwards.
            When(f => f.GetType().Name == "MessageBoxForm", f => { captions.Add(f.Text); f.DialogResult = result; });
            return captions;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. If no control has the name, indexing [0] throws, so a
            // renamed control fails the test here.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void Click(Control parent, string toolStrip, string item)
        {
            // Items are looked up by Name. PerformClick raises Click as a user's click would.
            Find<ToolStrip>(parent, toolStrip).Items[item].PerformClick();
        }

        private static DataGridView View(C1TrueDBGrid grid)
        {
            // Rows are reached through the DataGridView the grid holds as a child control.
            return grid.Controls.OfType<DataGridView>().First();
        }

        private static List<string> Texts(C1TrueDBGrid grid, string column)
        {
            // Reads the displayed text of every row in the first split, so the result follows the
            // current filter and sort.
            return Enumerable.Range(0, grid.Splits[0].Rows.Count).Select(i => grid.Columns[column].CellText(i)).ToList();
        }

        private static void SelectRow(C1TrueDBGrid grid, int row)
        {
            // Moving CurrentCell to the row's first cell makes that row current, as a click would.
            View(grid).CurrentCell = View(grid).Rows[row].Cells[0];
        }

        private static void Invoke(Control control, string method, EventArgs e)
        {
            // Calls a non-public instance On... handler by reflection, to raise a mouse event
            // without a real mouse.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private static void HeadClick(C1TrueDBGrid grid, string column)
        {
            int index = grid.Columns.IndexOf(grid.Columns[column]);
            // Row index -1 marks the column header. The 5, 5 offsets put the click inside the
            // header cell.
            Invoke(View(grid), "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(index, -1, 5, 5,
                new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        }

        private static void TypeFilter(C1TrueDBGrid grid, string column, string text)
        {
            // The filter bar is the first child of the first non-DataGridView child of the grid.
            // Its controls follow column order, so column i's filter box is Controls[i].
            Control bar = grid.Controls.Cast<Control>().First(c => !(c is DataGridView)).Controls[0];
            bar.Controls[grid.Columns.IndexOf(grid.Columns[column])].Text = text;
        }

        private static BanksListForm OpenList(out C1TrueDBGrid grid)
        {
            var form = new BanksListForm();
            form.Show();
            // DoEvents lets the form process pending messages, such as loading and binding, before
            // the grid is read.
            Application.DoEvents();
            grid = Find<C1TrueDBGrid>(form, "dbGridDatos");
            return form;
        }

        private static ClassBank SavedBank(string name, params string[] offices)
        {
            ClassBank bank = DataTests.NewBank(name);
            foreach (string office in offices)
                bank.AddOffice(DataTests.NewOffice(office));
            bank.SaveData();
            return bank;
        }

        [Fact]
        public void StartShowsTheActiveBanks()
        {
            ClassBank active = SavedBank("Lista");
            ClassBank inactive = DataTests.NewBank("Baja", false);
            inactive.SaveData();

            using (OpenList(out C1TrueDBGrid grid))
            {
                Assert.Contains(active.Name, Texts(grid, "Name"));
                Assert.DoesNotContain(inactive.Name, Texts(grid, "Name"));
            }
        }

        [Fact]
        public void FilterBarFiltersByPrefixContainsAndActive()
        {
            ClassBank bank = SavedBank("Filtro");
            // The name is "Filtro <guid>", so the second word is the GUID alone.
            string token = bank.Name.Split(' ')[1];

            using (OpenList(out C1TrueDBGrid grid))
            {
                int all = grid.Splits[0].Rows.Count;
                // "*" plus the token matches although the name starts with "Filtro ". "%" with the
                // token upper-cased matches too. The bare token matches nothing, because unmarked
                // text must begin the value.
                TypeFilter(grid, "Name", "*" + token);
                Assert.Equal(new[] { bank.Name }, Texts(grid, "Name"));
                TypeFilter(grid, "Name", "%" + token.ToUpper());
                Assert.Equal(new[] { bank.Name }, Texts(grid, "Name"));
                TypeFilter(grid, "Name", token);
                Assert.Empty(Texts(grid, "Name"));

                TypeFilter(grid, "Name", "");
                TypeFilter(grid, "Code", bank.Code.ToString());
                Assert.Contains(bank.Name, Texts(grid, "Name"));
                // Code filtering is by prefix: every shown code starts with the typed code.
                Assert.All(Texts(grid, "Code"), c => Assert.StartsWith(bank.Code.ToString(), c));

                TypeFilter(grid, "Code", "");
                // Text that is not a boolean leaves the Active filter off, so the full count
                // returns. "false" shows no rows, since the list holds only active banks.
                TypeFilter(grid, "Active", "maybe");
                Assert.Equal(all, grid.Splits[0].Rows.Count);
                TypeFilter(grid, "Active", "false");
                Assert.Equal(0, grid.Splits[0].Rows.Count);

                Click(grid.FindForm(), "toolStrip", "clearFilterButton");
                Assert.Equal(all, grid.Splits[0].Rows.Count);
                Assert.All(grid.Columns, c => Assert.Equal("", c.FilterText));
            }
        }

        [Fact]
        public void NewSavesTheBankAndMovesToTheLastRow()
        {
            string name = "Nuevo " + Guid.NewGuid().ToString("N");
            using (OpenList(out C1TrueDBGrid grid))
            {
                // Registered before the click, because newButton shows the detail form modally and
                // Click returns only after it closes.
                When<BankDetailForm>(d =>
                {
                    Find<C1TextBox>(d, "charCodeTextBox").Text = "2100";
                    Find<TextBox>(d, "nameTextBox").Text = name;
                    Find<Button>(d, "buttonGrabar").PerformClick();
                });
                Click(grid.FindForm(), "toolStrip", "newButton");

                int last = grid.Splits[0].Rows.Count - 1;
                Assert.Equal(name, grid.Columns["Name"].CellText(last));
                // The saved bank appears in the last row and that row becomes current.
                Assert.Equal(last, View(grid).CurrentCell.RowIndex);
                Assert.Equal(name, new ClassBank(decimal.Parse(grid.Columns["Code"].CellText(last))).Name);
            }
        }

        [Fact]
        public void DoubleClickEditsTheBankAndKeepsThePosition()
        {
            ClassBank bank = SavedBank("Editar");
            using (OpenList(out C1TrueDBGrid grid))
            {
                int row = Texts(grid, "Name").IndexOf(bank.Name);
                When<BankDetailForm>(d =>
                {
                    Find<TextBox>(d, "nameTextBox").Text = bank.Name + " SA";
                    Find<CheckBox>(d, "activeCheckBox").Checked = false;
                    Find<Button>(d, "buttonGrabar").PerformClick();
                });
                // The first click of a double-click makes the row current.
                SelectRow(grid, row);
                // The double-click point is two pixels inside the first cell of the selected row.
                Rectangle cell = View(grid).GetCellDisplayRectangle(0, row, false);
                Invoke(View(grid), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0));

                ClassBank read = new ClassBank(bank.Code);
                Assert.Equal(bank.Name + " SA", read.Name);
                Assert.False(read.Active);
                // The current row keeps its index unless the list shrank. Here the bank turns
                // inactive, so it can leave the refreshed list. If it was row 9 of 10, the list
                // drops to 9 rows and the position falls to row 8.
                Assert.Equal(Math.Min(row, grid.Splits[0].Rows.Count - 1), View(grid).CurrentCell.RowIndex);
            }
        }

        [Fact]
        public void DeleteAsksThenDeletesTheCurrentBank()
        {
            ClassBank bank = SavedBank("Borrar");
            using (OpenList(out C1TrueDBGrid grid))
            {
                SelectRow(grid, Texts(grid, "Name").IndexOf(bank.Name));
                // No keeps the bank. The later Yes deletes it and removes it from the grid.
                Answer(DialogResult.No);
                Click(grid.FindForm(), "toolStrip", "deleteButton");
                Assert.True(new ClassBank(bank.Code).IsValid);

                Answer(DialogResult.Yes);
                Click(grid.FindForm(), "toolStrip", "deleteButton");
                Assert.False(new ClassBank(bank.Code).IsValid);
                Assert.DoesNotContain(bank.Name, Texts(grid, "Name"));
            }
        }

        [Fact]
        public void SaveChecksKeepTheFormOpen()
        {
            bool[] open = new bool[3];
            List<string> captions = null;
            using (OpenList(out C1TrueDBGrid grid))
            {
                When<BankDetailForm>(d =>
                {
                    // errorProvider is a private field of BaseForm, read by reflection to see
                    // which control got an error.
                    var errors = (ErrorProvider)typeof(BaseForm).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
                    // A two-character code is refused. The next step uses four characters and a
                    // blank name, which is refused in turn.
                    Find<C1TextBox>(d, "charCodeTextBox").Text = "12";
                    Find<TextBox>(d, "nameTextBox").Text = "Corto";
                    Find<Button>(d, "buttonGrabar").PerformClick();
                    open[0] = d.Visible && errors.GetError(Find<C1TextBox>(d, "charCodeTextBox")) != "";

                    Find<C1TextBox>(d, "charCodeTextBox").Text = "1234";
                    Find<TextBox>(d, "nameTextBox").Text = " ";
                    Find<Button>(d, "buttonGrabar").PerformClick();
                    open[1] = d.Visible && errors.GetError(Find<TextBox>(d, "nameTextBox")) != "";

                    // The database refuses a name longer than its column: the error shows, the form stays.
                    Find<TextBox>(d, "nameTextBox").Text = new string('x', 200);
                    // Registered before the click so the error box from the failed save is closed
                    // with OK and its caption recorded.
                    captions = Answer(DialogResult.OK);
                    Find<Button>(d, "buttonGrabar").PerformClick();
                    open[2] = d.Visible;

                    // Cancelling after changes asks whether to discard. Yes closes the dialog,
                    // which ends the outer Click.
                    Answer(DialogResult.Yes);
                    Find<Button>(d, "buttonCancelar").PerformClick();
                });
                Click(grid.FindForm(), "toolStrip", "newButton");
            }
            // Checked after the using block, because the flags are set inside the dialog handler.
            Assert.Equal(new[] { true, true, true }, open);
            Assert.Equal(new[] { "Error" }, captions);
        }

        [Fact]
        public void CancelWithChangesAsksBeforeDiscarding()
        {
            ClassBank bank = SavedBank("Cancelar");
            bool keptOpen = false;
            using (OpenList(out C1TrueDBGrid grid))
            {
                SelectRow(grid, Texts(grid, "Name").IndexOf(bank.Name));
                When<BankDetailForm>(d =>
                {
                    Find<TextBox>(d, "anagramaTextBox").Text = "CAMBIADO";
                    Answer(DialogResult.No);
                    // With No the form stays open. The second cancel with Yes discards the edit,
                    // and the last assertion checks that the BIC still holds the value NewBank
                    // gave it.
                    Find<Button>(d, "buttonCancelar").PerformClick();
                    keptOpen = d.Visible;
                    Answer(DialogResult.Yes);
                    Find<Button>(d, "buttonCancelar").PerformClick();
                });
                Click(grid.FindForm(), "toolStrip", "editButton");
            }
            Assert.True(keptOpen);
            Assert.Equal("BSCHESMM", new ClassBank(bank.Code).BIC);
        }

        [Fact]
        public void OfficesAreAddedEditedAndDeletedBySavingTheBank()
        {
            ClassBank bank = SavedBank("Oficinas", "0001", "0002");
            using (OpenList(out C1TrueDBGrid grid))
            {
                SelectRow(grid, Texts(grid, "Name").IndexOf(bank.Name));
                When<BankDetailForm>(d =>
                {
                    var offices = Find<C1TrueDBGrid>(d, "officesGrid");
                    // Registered inside the bank dialog's handler, so it catches the office dialog
                    // opened by the next click.
                    When<OfficeDetailForm>(o =>
                    {
                        Find<C1TextBox>(o, "charCodeTextBox").Text = "0009";
                        Find<TextBox>(o, "address1TextBox").Text = "Gran Vía 1";
                        Find<Button>(o, "buttonGrabar").PerformClick();
                    });
                    Click(d, "officesBindingNavigator", "addSucursalButton");

                    SelectRow(offices, 0);
                    When<OfficeDetailForm>(o =>
                    {
                        Find<TextBox>(o, "countyTextBox").Text = "León";
                        Find<Button>(o, "buttonGrabar").PerformClick();
                    });
                    Click(d, "officesBindingNavigator", "editSucursalButton");

                    SelectRow(offices, 1);
                    // Rows are now 0001, 0002, 0009. Deleting row 1 leaves the edited 0001 and the
                    // new 0009. Nothing reaches the database until the bank's buttonGrabar.
                    Click(d, "officesBindingNavigator", "deleteSucursalButton");
                    // With only a county, Name is the char code followed by the county in
                    // parentheses.
                    Assert.Equal(new[] { "0001 (León)", "0009 - Gran Vía 1" }, Texts(offices, "Name"));
                    Find<Button>(d, "buttonGrabar").PerformClick();
                });
                Click(grid.FindForm(), "toolStrip", "editButton");
            }
            ClassBank read = new ClassBank(bank.Code);
            read.GetOffices();
            Assert.Equal(new[] { "0001 (León)", "0009 - Gran Vía 1" }, read.Offices.Select(o => o.Name));
        }

        [Fact]
        public void OfficesGridSortsByHeaderAndColoursNewAndModifiedRows()
        {
            ClassBank bank = SavedBank("Colores", "0002", "0001", "0003");
            var orders = new List<List<string>>();
            var colours = new List<Color>();
            using (OpenList(out C1TrueDBGrid grid))
            {
                SelectRow(grid, Texts(grid, "Name").IndexOf(bank.Name));
                When<BankDetailForm>(d =>
                {
                    var offices = Find<C1TrueDBGrid>(d, "officesGrid");
                    // The first header click sorts ascending and the second descending. Offices
                    // were saved as 0002, 0001, 0003.
                    HeadClick(offices, "CharCode");
                    orders.Add(Texts(offices, "CharCode"));
                    HeadClick(offices, "CharCode");
                    orders.Add(Texts(offices, "CharCode"));

                    // Saving the office dialog unchanged still appends a new row, the fourth.
                    When<OfficeDetailForm>(o => Find<Button>(o, "buttonGrabar").PerformClick());
                    Click(d, "officesBindingNavigator", "addSucursalButton");
                    ((ClassOffice)View(offices).Rows[0].DataBoundItem).Address1 = "Cambiada";
                    var image = new Bitmap(View(offices).Width, View(offices).Height);
                    // Each row's back colour is read from the rendered bitmap, near the right edge
                    // and vertical middle of column 1. The expected colours are red for modified,
                    // white for unchanged and green for new.
                    View(offices).DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                    for (int row = 0; row < 4; row++)
                    {
                        Rectangle cell = View(offices).GetCellDisplayRectangle(1, row, false);
                        colours.Add(image.GetPixel(cell.X + cell.Width - 3, cell.Y + cell.Height / 2));
                    }
                    // Yes discards the changes, so nothing is saved.
                    Answer(DialogResult.Yes);
                    Find<Button>(d, "buttonCancelar").PerformClick();
                });
                Click(grid.FindForm(), "toolStrip", "editButton");
            }
            Assert.Equal(new[] { "0001", "0002", "0003" }, orders[0]);
            Assert.Equal(new[] { "0003", "0002", "0001" }, orders[1]);
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.White.ToArgb(), Color.White.ToArgb(), Color.Green.ToArgb() },
                colours.Select(c => c.ToArgb()));
        }

        [Fact]
        public void ListCommandsRefreshSelectCopyPrintAndSort()
        {
            ClassBank first = SavedBank("Comandos A");
            using (OpenList(out C1TrueDBGrid grid))
            {
                ClassBank later = SavedBank("Comandos B");
                // The grid keeps what it loaded at open until refreshButton reloads it.
                Assert.DoesNotContain(later.Name, Texts(grid, "Name"));
                Click(grid.FindForm(), "toolStrip", "refreshButton");
                Assert.Contains(later.Name, Texts(grid, "Name"));

                TypeFilter(grid, "Name", "Comandos");
                Click(grid.FindForm(), "toolStrip", "selectAllButton");
                Assert.Equal(grid.Splits[0].Rows.Count, grid.SelectedRows.Count);
                Click(grid.FindForm(), "toolStrip", "copyButton");
                // The copied text is a header line of tab-joined captions, then one line per
                // selected row, so there are rows + 1 lines.
                string[] lines = Clipboard.GetText().Split('\n');
                Assert.Equal(string.Join("\t", grid.Columns.Select(c => c.Caption)), lines[0]);
                Assert.Equal(grid.Splits[0].Rows.Count + 1, lines.Length);
                Assert.Contains(lines, l => l.Split('\t').Contains(later.Name));

                Form preview = null;
                // Any other visible form is taken as the print preview and closed, which lets
                // printButton's Click return.
                When(f => f != grid.FindForm(), f => { preview = f; f.Close(); });
                Click(grid.FindForm(), "toolStrip", "printButton");
                Assert.NotNull(preview);

                HeadClick(grid, "Name");
                List<string> names = Texts(grid, "Name");
                // The first header click sorts names in current-culture order. The second reverses
                // that list exactly.
                Assert.Equal(names.OrderBy(n => n, StringComparer.CurrentCulture), names);
                HeadClick(grid, "Name");
                Assert.Equal(names.AsEnumerable().Reverse(), Texts(grid, "Name"));
            }
        }
    }
}
