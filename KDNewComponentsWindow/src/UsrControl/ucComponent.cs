/*
 * Shows one row of a component list: a checkbox, name, description, price and an optional quantity
 * box, indented by tree level. The constructor reads the wrapped Component and the scene object
 * behind it through Appli.Scene. It parses the object's script text to decide whether the quantity
 * box is shown and what it holds by default. A checkbox click spreads the new state to child rows,
 * sibling rows and linked rows through the shared list in Component.Parent, where each entry's
 * UComp is its row control. It then recomputes checkbox visibility down the tree and raises
 * ItemSelected. A SkyBlue panel background marks the highlighted row; the hover and leave handlers
 * never overwrite it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;
using MelbeRo;
using KDNewComponentsWindow.Classes;
using KDNewComponentsWindow.Utils;

namespace KDNewComponentsWindow.UsrControl
{
    public partial class ucComponent : UserControl
    {
        private bool _CheckedCurrent;
        /// <summary>
        /// The model component this row displays, not the WinForms parent control; its Parent list
        /// links this row to every other row.
        /// </summary>
        private Component _Parent;
        private string _GeneratedImage;
        /// <summary>
        /// Scene access used by the click cascade and the double-click handler after construction.
        /// </summary>
        private Appli _Appli;
        /// <summary>
        /// The full description, kept even when the label shows the name, so the tooltip always
        /// carries it.
        /// </summary>
        private string _Description;

        /// <summary>
        /// InitializeComponent must run first, because every step below moves or fills the
        /// designer-created labels and text box.
        /// </summary>
        public ucComponent(Component parent, Appli appli, bool showDesc = true)
        {
            InitializeComponent();
            _Parent = parent;
            _Appli = appli;

            var strInfo = appli.Scene.ObjectGetInfo(parent.CompId, SceneEnum.ObjectInfo.ObjectSceneFileName);
            var script = appli.Scene.ObjectGetScript(parent.CompId);

            int.TryParse(_Appli.Scene.ObjectGetInfo(parent.CompId, SceneEnum.ObjectInfo.ObjectSizeX), out int objSizeX1);
            int.TryParse(_Appli.Scene.ObjectGetInfo(parent.CompId, SceneEnum.ObjectInfo.ObjectSizeY), out int objSizeY1);
            int.TryParse(_Appli.Scene.ObjectGetInfo(parent.CompId, SceneEnum.ObjectInfo.ObjectSizeZ), out int objSizeZ1);

            ElemPrice = parent.Price.ToString();
            // Setting Checked here does not start the selection cascade, because
            // cbComponent_CheckedChanged is wired to MouseClick and not to CheckedChanged.
            Selected = parent.Selected;
            // Assigned before Description, whose setter reads this field for the tooltip.
            _Description = parent.CompDesc;
            if (showDesc) Description = parent.CompDesc;
            else Description = parent.CompName;
            // When CompRef is null or empty, the bold label falls back to CompName.
            ElemName = parent.CompRef;
            if (string.IsNullOrEmpty(ElemName)) ElemName = parent.CompName;

            CompLevel = parent.CompLevel;

            // Each level above 1 shifts content 20 px right; at level 3 lName moves from 18 to 58
            // and lDescription from 129 to 169.
            lName.Location = new Point(lName.Location.X + ((parent.CompLevel - 1) * 20), lName.Location.Y);
            lDescription.Location = new Point(lDescription.Location.X + ((parent.CompLevel - 1) * 20), lDescription.Location.Y);
            // Narrowing by the same shift keeps the description's right edge fixed, so at level 3
            // the width drops from 196 to 156.
            lDescription.Width -= ((parent.CompLevel - 1) * 20);
            lCol2.Location = new Point(lCol2.Location.X + ((parent.CompLevel - 1) * 20), lCol2.Location.Y);

            // Connector lines use smaller offsets: at level 1 lHaveChildren moves from 38 to 18,
            // and lHaveNextChild stays at 38 at level 3.
            lHaveChildren.Location = new Point(lHaveChildren.Location.X + ((parent.CompLevel - 2) * 20), lHaveChildren.Location.Y);
            lHaveNextChild.Location = new Point(lHaveNextChild.Location.X + ((parent.CompLevel - 3) * 20), lHaveNextChild.Location.Y);

            // At level 2 the vertical stub stays at x 18 and the 20 px horizontal stub spans 18 to
            // 38, joining the parent's line to this row.
            l1IsChild.Location = new Point(l1IsChild.Location.X + ((parent.CompLevel - 2) * 20), l1IsChild.Location.Y);
            l2IsChild.Location = new Point(l2IsChild.Location.X + ((parent.CompLevel - 2) * 20), l2IsChild.Location.Y);

            var fileImg1 = $"{Config.PathImages}{parent.CompRef}.jpg";

            // All tree lines start hidden; the owning code turns them on through
            // HaveChildrenSetVisible, HaveNextChildSetVisible, IsChildVisible and
            // LinkChildVisible.
            lCol1.Visible = false;
            lCol2.Visible = false;
            lHaveChildren.Visible = false;
            l1IsChild.Visible = false;
            l2IsChild.Visible = false;
            lLinkChild.Visible = false;
            lHaveNextChild.Visible = false;

            if (!string.IsNullOrEmpty(fileImg1)) GeneratedImage = fileImg1;

            // CantidadVisible also sets tbCantidad.Visible as a side effect, so this block runs
            // only for rows whose quantity box is shown.
            if (CantidadVisible(parent.CompId, appli))
            {
                var cantidad = CantidadPorDefecto(parent.CompId, appli, out bool bloq);
                // The value stored in ObjectScriptVar0 is loaded first so it can take precedence
                // over the script default.
                tbCantidad.Text = appli.Scene.ObjectGetInfo(parent.CompId, SceneEnum.ObjectInfo.ObjectScriptVar0);
                if (cantidad > 0)
                {
                    // A non-empty stored value is kept, otherwise the default is used: stored "5"
                    // with default 2 gives "5", and stored "" gives "2".
                    tbCantidad.Text = tbCantidad.Text != cantidad.ToString() && !string.IsNullOrEmpty(tbCantidad.Text) ? tbCantidad.Text : cantidad.ToString();
                    // The model's quantity is set only when a positive default exists; with
                    // default 0 the box shows the stored text but CompQuantity is left as it was.
                    parent.CompQuantity = tbCantidad.Text;
                    tbCantidad.ReadOnly = bloq;
                }

                CargarTraduccion(appli);
            }
        }

        /// <summary>
        /// Splits the script on "(" with empty pieces dropped. If there are more than two pieces
        /// and the second contains neither "@" nor "QD", the box stays hidden. Otherwise it shows
        /// when the ContainsWord test finds "QD". Example: "A(B(C" gives three pieces, and since
        /// "B" holds neither marker the box is hidden.
        /// </summary>
        private bool CantidadVisible(int idObj, Appli appli)
        {
            var cadena = appli.Scene.ObjectGetScript(idObj);
            var arrayVisible = cadena.Split(new[] { "(" }, StringSplitOptions.RemoveEmptyEntries);

            var lovisible = arrayVisible.Count() > 2;

            if (lovisible)
            {
                lovisible = !arrayVisible[1].Contains("@");
                if (lovisible) lovisible = !arrayVisible[1].Contains("QD");
            }
            tbCantidad.Visible = cadena.ContainsWord("QD") && !lovisible;
            return tbCantidad.Visible;
        }

        private void CargarTraduccion(Appli appli)
        {
            var tradPath = appli.GetLanguage();
        }

        /// <summary>
        /// Returns the default quantity written after "QD" in the script, or 0 when none can be
        /// read. The out flag marks a doubled "==" as read-only.
        /// </summary>
        private int CantidadPorDefecto(int idObj, Appli appli, out bool notEditable)
        {
            var cadena = appli.Scene.ObjectGetScript(idObj);
            var cadenaAux = "";
            var quantity = 0;

            var arrayVisible = cadena.Split(new[] { "(" }, StringSplitOptions.RemoveEmptyEntries);
            // Empty pieces are dropped, so when the script begins with "QD" index 1 is the text
            // after the second "QD", not the first.
            var quantityOptions = cadena.Split(new[] { "QD" }, StringSplitOptions.RemoveEmptyEntries);
            var lovisible = arrayVisible.Count() > 2;
            var loEqual = false;

            if (quantityOptions.Count() > 1) loEqual = quantityOptions[1].StartsWith("=");
            notEditable = false;
            // The default is read only when the script has at most two "(" pieces or the text
            // after "QD" starts with "=".
            if ((!lovisible || loEqual) && quantityOptions.Count() > 1)
            {
                var cantidadDefecto = quantityOptions[1].Trim();
                // A leading "==" means a fixed quantity; one "=" is removed so the digit scan
                // below still sees a leading "=".
                if (cantidadDefecto.StartsWith("=="))
                {
                    cantidadDefecto = cantidadDefecto.Substring(1);
                    notEditable = true;
                }

                if (cantidadDefecto.Trim().StartsWith("="))
                {
                    // Collects every digit and skips other characters, stopping at the first ","
                    // or ")". Example: "==12,y)" becomes "=12,y)", then "12", giving 12 with
                    // notEditable true.
                    foreach (var c in cantidadDefecto)
                    {
                        if (int.TryParse(c.ToString(), out int num)) cadenaAux += num.ToString();
                        if (c.ToString() == "," || c.ToString() == ")") break;
                    }
                }

                // Text without a leading "=" leaves cadenaAux empty, so TryParse fails and the
                // method returns 0.
                int.TryParse(cadenaAux, out quantity);
            }

            return quantity;
        }
        /// <summary>
        /// Raised after a click or checkbox cascade, with this row as the sender; subscribers
        /// receive MouseEventArgs that may be null.
        /// </summary>
        public event SelectElemInList ItemSelected;
        public delegate void SelectElemInList(ucComponent m, EventArgs e);

        #region Setters
        public string ElemName
        {
            get { return lName.Text; }
            set { lName.Text = value; }
        }
        public string Description
        {
            get { return lDescription.Text; }
            set
            {
                lDescription.Text = value;
                // The tooltip always shows the full description, even when the label holds the
                // component name.
                toolTip1.SetToolTip(lDescription, _Description);
            }
        }
        public bool ShowDesc
        {
            get
            {
                // Reports true whenever the label equals CompDesc, which also holds when CompDesc
                // and CompName are the same text.
                return lDescription.Text == _Parent.CompDesc;
            }
            set
            {
                if (value) lDescription.Text = _Parent.CompDesc;
                else lDescription.Text = _Parent.CompName;
            }
        }
        public string ElemPrice
        {
            get { return lPrecio.Text; }
            set { lPrecio.Text = value; }
        }
        /// <summary>
        /// Hiding the checkbox also makes SelectCursorControl skip this row during navigation.
        /// </summary>
        public bool VisibleCb
        {
            get { return cbComponent.Visible; }
            set { cbComponent.Visible = value; }
        }

        public bool HaveChildrenSetVisible { set { lHaveChildren.Visible = value; } }

        public bool HaveNextChildSetVisible { set { lHaveNextChild.Visible = value; } }

        public bool IsChildVisible { set { l1IsChild.Visible = value; l2IsChild.Visible = value; } }

        public bool LinkChildVisible { set { lLinkChild.Visible = value; } }

        /// <summary>
        /// Writing this only changes the check mark; the cascade in cbComponent_CheckedChanged runs
        /// only on a mouse click or through ucComponent_KeyUp.
        /// </summary>
        public bool Selected
        {
            get { return cbComponent.Checked; }
            set { cbComponent.Checked = value; }
        }

        public int CompLevel { get; set; }

        public string GeneratedImage
        {
            get { return _GeneratedImage; }
            set { _GeneratedImage = value; }
        }

        public Color VisibleBackColor
        {
            get { return pComponentData.BackColor; }
            set { pComponentData.BackColor = value; }
        }

        /// <summary>
        /// The highlight is tracked only through the panel color, so any code that sets
        /// VisibleBackColor to SkyBlue marks the row as clicked.
        /// </summary>
        public bool ElemClicked
        {
            get
            {
                return this.VisibleBackColor == Color.SkyBlue;
            }
        }

        public Component CompParent
        {
            get => _Parent;
            set => _Parent = value;
        }
        #endregion
        #region EVENTOS
        /// <summary>
        /// Raises the event before highlighting and focusing this row; the highlight on other rows
        /// is not cleared here.
        /// </summary>
        private void pComponentData_MouseClick(object sender, MouseEventArgs e)
        {
            if (ItemSelected != null) ItemSelected(this, e);
            pComponentData.BackColor = Color.SkyBlue;
            this.Focus();
        }

        /// <summary>
        /// Same steps as the mouse handler, applied to another row, so one instance can highlight
        /// and select a different row.
        /// </summary>
        public void ucComponentData_MouseClick(ucComponent sender, MouseEventArgs e)
        {
            if (sender.ItemSelected != null) sender.ItemSelected(sender, e);
            sender.pComponentData.BackColor = Color.SkyBlue;
            sender.Focus();
        }

        private void pComponentData_MouseHover(object sender, EventArgs e)
        {
            var color = pComponentData.BackColor;
            // MouseEnter is routed here as well; the SkyBlue highlight is kept, and only an
            // unhighlighted row turns AliceBlue.
            pComponentData.BackColor = color == Color.SkyBlue ? Color.SkyBlue : Color.AliceBlue;
        }

        private void pComponentData_MouseLeave(object sender, EventArgs e)
        {
            var color = pComponentData.BackColor;
            pComponentData.BackColor = color == Color.SkyBlue ? Color.SkyBlue : Color.White;
        }

        /// <summary>
        /// Accepts only a positive integer after trimming: "  4 " becomes "4" and is stored in
        /// CompQuantity, while "0", "abc" or "4x" restore the last stored quantity.
        /// </summary>
        private void tbCantidad_Leave(object sender, EventArgs e)
        {
            var valor = tbCantidad.Text;
            int.TryParse(valor.Trim(), out int numero);

            if (numero > 0)
            {
                tbCantidad.Text = valor.Trim();
                _Parent.CompQuantity = tbCantidad.Text;
            }
            else
            {
                tbCantidad.Text = _Parent.CompQuantity;
            }
        }

        private void ucComponent_Load(object sender, EventArgs e)
        {
            // The model adjusts its controls once this row has been loaded.
            _Parent.SetVisibleControls();
        }

        /// <summary>
        /// Runs on MouseClick, so Checked already holds the new state. lAprobado starts as
        /// "exclusion-linked" and ends true only when an uncheck is allowed without a cascade.
        /// </summary>
        private void cbComponent_CheckedChanged(object sender, MouseEventArgs e)
        {
            bool lAprobado = _Parent.IsLinkedComponentByExclusion;

            // An exclusion-linked row may be unchecked only if another selected exclusion-linked
            // row at the same level and under the same tree parent shares a list with it.
            if (!cbComponent.Checked & lAprobado)
            {
                int idTreeParent = _Parent.TreeParent.CompId;

                var compsMisMismaListaExc = _Parent.Parent.Where(x => x.CompLevel == _Parent.CompLevel && idTreeParent == x.TreeParent.CompId && x.IsLinkedComponentByExclusion && x.CompId != _Parent.CompId && x.UComp.Selected).ToList();
                lAprobado = false;

                foreach (var item in compsMisMismaListaExc)
                {
                    lAprobado = _Parent.TreeParent.EnMiLista(_Parent.BlockCode, item.BlockCode);
                    if (!lAprobado) lAprobado = _Parent.TreeParent.EnMiListaForce(_Parent.BlockCode, item.BlockCode);
                    if (lAprobado) break;
                }

                // With no such partner, the row is forced back to checked, and the cascade below
                // then runs as if the row had been checked.
                if (!lAprobado)
                {
                    //Se revierte el cambio
                    cbComponent.Checked = true;
                }
            }
            else lAprobado = false;

            if (!lAprobado)
            {
                int cantHijos = _Appli.Scene.ObjectGetChildrenNb(_Parent.CompId);
                int compLevelElem = _Parent.CompLevel;

                // When the scene object has children, its checked state is written to
                // ObjectScriptVar14 as "1" or "0".
                if (_Appli.Scene.ObjectGetChildrenNb(_Parent.CompId, false) > 0) _Appli.Scene.ObjectSetInfo(_Parent.CompId, cbComponent.Checked ? "1" : "0", SceneEnum.ObjectInfo.ObjectScriptVar14);

                // Each scene child whose ObjectScriptVar14 is "1" has its row checked; children
                // with any other value are left as they are.
                for (int i = 0; i < cantHijos; i++)
                {
                    #region Chequear el HIJO y sus respectivos HIJOS
                    int idChild = _Appli.Scene.ObjectGetChildId(_Parent.CompId, i);
                    var varS14 = _Appli.Scene.ObjectGetInfo(idChild, SceneEnum.ObjectInfo.ObjectScriptVar14);
                    var varS13 = _Appli.Scene.ObjectGetInfo(idChild, SceneEnum.ObjectInfo.ObjectScriptVar13);

                    if (varS14 == "1")
                    {
                        var lstChildTree = _Parent.Parent.Where(x => x.CompId == idChild).FirstOrDefault();

                        if (lstChildTree != null)
                        {
                            lstChildTree.UComp.Selected = varS14 == "1";
                        }
                    }
                    #endregion
                }

                if (cbComponent.Checked)
                {
                    #region Chequear o Des Chequear Hermanos
                    //Evalua los hermanos siguientes o mas bien dicho, los siguiente elementos del mismo nivel
                    if (_Parent.Parent.Any(x => x.CompLevel == compLevelElem))
                    {
                        // The rows considered are those at this row's level whose CompParentId is
                        // this component's id.
                        List<Component> lstSiguientesMismoNivel = _Parent.Parent.Where(x => x.CompLevel == compLevelElem && x.CompId != _Parent.CompId && x.CompParentId == _Parent.CompId).ToList();

                        if (lstSiguientesMismoNivel != null && lstSiguientesMismoNivel.Count > 0)
                        {
                            foreach (var hermanoSiguiente in lstSiguientesMismoNivel)
                            {
                                #region Chequear el HIJO y sus respectivos HIJOS
                                var varS14ofert = _Appli.Scene.ObjectGetInfo(hermanoSiguiente.CompId, SceneEnum.ObjectInfo.ObjectScriptVar14);
                                var varS13ofert = _Appli.Scene.ObjectGetInfo(hermanoSiguiente.CompId, SceneEnum.ObjectInfo.ObjectScriptVar13);
                                var varS15ofert = _Appli.Scene.ObjectGetInfo(hermanoSiguiente.CompId, SceneEnum.ObjectInfo.ObjectScriptVar15);

                                // Only rows whose ObjectScriptVar13 is "1" are changed: their
                                // check follows their own ObjectScriptVar14, and each of their
                                // scene children's rows follows that child's ObjectScriptVar14.
                                if (varS13ofert == "1")
                                {
                                    hermanoSiguiente.UComp.Selected = varS14ofert == "1";
                                    cantHijos = _Appli.Scene.ObjectGetChildrenNb(hermanoSiguiente.CompId);
                                    for (int i = 0; i < cantHijos; i++)
                                    {
                                        int idChild = _Appli.Scene.ObjectGetChildId(hermanoSiguiente.CompId, i);
                                        varS14ofert = _Appli.Scene.ObjectGetInfo(idChild, SceneEnum.ObjectInfo.ObjectScriptVar14);

                                        //Recorrer los hijos del hijo
                                        var lstChildTree = _Parent.Parent.Where(x => x.CompId == idChild).FirstOrDefault();

                                        if (lstChildTree != null) lstChildTree.UComp.Selected = varS14ofert == "1";
                                    }
                                }
                            }
                            #endregion
                        }
                    }

                    //Evalua los hermanos que se relacionen con éste elemento por fuerza
                    if (_Parent.IsLinkedComponentByForce)
                    {
                        _ = _Parent.TreeParent.CompId;
                        // Other force-linked rows at the same level are candidates; only those in
                        // this row's force list are passed to EnableComponent.
                        var lstComponentsVisibleMismaLista = _Parent.Parent.Where(x => x.CompLevel == _Parent.CompLevel && x.IsLinkedComponentByForce && x.CompId != _Parent.CompId).ToList();

                        foreach (var item in lstComponentsVisibleMismaLista)
                        {
                            if (!_Parent.TreeParent.EnMiListaForce(_Parent.BlockCode, item.BlockCode)) continue;

                            bool lblock = false;
                            bool cbChecked = _Parent.TreeParent.EnableComponent(_Parent.BlockCode, item.BlockCode, true, ref lblock);
                            // A row's check is overwritten only when EnableComponent sets lblock;
                            // otherwise the returned value is ignored.
                            if (lblock) item.UComp.Selected = cbChecked;
                        }
                    }

                    //Evalua los hermanos que se relacionen con éste elemento por exclusión

                    if (_Parent.IsLinkedComponentByExclusion)
                    {
                        int idTreeParent = _Parent.TreeParent.CompId;

                        // Force-linked rows at the same level are tried first; only when there are
                        // none do the selected exclusion-linked rows under the same tree parent
                        // become the targets.
                        List<Component> lstComponentsMisMismaListaExc = _Parent.Parent.Where(x => x.CompLevel == _Parent.CompLevel && x.IsLinkedComponentByForce && x.CompId != _Parent.CompId).ToList();

                        if (lstComponentsMisMismaListaExc == null || lstComponentsMisMismaListaExc.Count == 0)
                        {
                            lstComponentsMisMismaListaExc = _Parent.Parent.Where(x => x.CompLevel == _Parent.CompLevel && idTreeParent == x.TreeParent.CompId && x.IsLinkedComponentByExclusion && x.CompId != _Parent.CompId && x.UComp.Selected).ToList();
                        }

                        if (lstComponentsMisMismaListaExc != null && lstComponentsMisMismaListaExc.Count() > 0)
                        {
                            foreach (var item in lstComponentsMisMismaListaExc)
                            {
                                // Each target that shares a normal or force list with this row is
                                // unchecked, along with the rows of its scene children.
                                bool lAplica = _Parent.TreeParent.EnMiLista(_Parent.BlockCode, item.BlockCode);
                                if (!lAplica) lAplica = _Parent.TreeParent.EnMiListaForce(_Parent.BlockCode, item.BlockCode);
                                if (!lAplica) continue;

                                item.UComp.Selected = false;

                                //Recorrer los hijos del hijo
                                cantHijos = _Appli.Scene.ObjectGetChildrenNb(item.CompId);
                                for (int i = 0; i < cantHijos; i++)
                                {
                                    int idChild = _Appli.Scene.ObjectGetChildId(item.CompId, i);

                                    var lstChildTree = item.Parent.Where(x => x.CompId == idChild).FirstOrDefault();

                                    if (lstChildTree != null) lstChildTree.UComp.Selected = false;
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Desmarcar Ciegos Hermanos vinculados
                    //Evalua los hermanos que se relacionen con éste elemento por fuerza
                    if (_Parent.IsLinkedComponentByForce)
                    {
                        _ = _Parent.TreeParent.CompId;
                        // Unlike the checked branch, this list does not leave out the current row,
                        // so EnableComponent is also called with its own block code.
                        var lstComponentsVisibleMismaLista = _Parent.Parent.Where(x => x.CompLevel == _Parent.CompLevel && x.IsLinkedComponentByForce).ToList();

                        foreach (var item in lstComponentsVisibleMismaLista)
                        {

                            if (!_Parent.TreeParent.EnMiListaForce(_Parent.BlockCode, item.BlockCode)) continue;

                            bool lblock = false;
                            bool cbChecked = _Parent.TreeParent.EnableComponent(_Parent.BlockCode, item.BlockCode, false, ref lblock);
                            if (lblock) item.UComp.Selected = cbChecked;
                        }
                    }
                    #endregion
                }
            }

            // Runs on every path, including a reverted uncheck, so listeners and the visibility
            // refresh always see the final state.
            if (ItemSelected != null) ItemSelected(this, e);

            RefreshCbComponentVisibility(_Parent);

            pComponentData.BackColor = Color.SkyBlue;

            this.Focus();
        }

        /// <summary>
        /// Walks rows by CompParentId depth first. CompParentId links must form no cycle, or the
        /// recursion never ends.
        /// </summary>
        private void RefreshCbComponentVisibility(Component compEntrada)
        {
            List<Component> lstSiguientesMismoNivel = compEntrada.Parent.Where(x => x.CompParentId == compEntrada.CompId).ToList();

            for (int i = 0; i < lstSiguientesMismoNivel.Count; i++)
            {
                // (A and B) or (B and not A) reduces to B, so a child's checkbox is shown exactly
                // when its TreeParent row is selected.
                lstSiguientesMismoNivel[i].UComp.VisibleCb = (lstSiguientesMismoNivel[i].UComp.Selected && lstSiguientesMismoNivel[i].TreeParent.UComp.Selected) || (lstSiguientesMismoNivel[i].TreeParent.UComp.Selected && !lstSiguientesMismoNivel[i].UComp.Selected);

                RefreshCbComponentVisibility(lstSiguientesMismoNivel[i]);
            }

            //Refresca los que se relacion por fuerza o por exclusión

            if (compEntrada.IsLinkedComponentByForce || compEntrada.IsLinkedComponentByExclusion)
            {

                // Unselected force-linked rows at the same level are used, or unselected
                // exclusion-linked ones when none exist. Each of their scene children's rows shows
                // its checkbox only if it is itself selected.
                List<Component> lstComponentsVisibleMismaLista = compEntrada.Parent.Where(x => x.CompLevel == compEntrada.CompLevel && x.IsLinkedComponentByForce && x.CompId != compEntrada.CompId && !x.UComp.Selected).ToList();

                if (lstComponentsVisibleMismaLista == null || lstComponentsVisibleMismaLista.Count == 0)
                {
                    lstComponentsVisibleMismaLista = compEntrada.Parent.Where(x => x.CompLevel == compEntrada.CompLevel && x.IsLinkedComponentByExclusion && x.CompId != compEntrada.CompId && !x.UComp.Selected).ToList();
                }

                if (lstComponentsVisibleMismaLista != null)
                {
                    foreach (var item in lstComponentsVisibleMismaLista)
                    {
                        //Recorrer los hijos del hijo
                        int qtyChildrens = _Appli.Scene.ObjectGetChildrenNb(item.CompId);
                        for (int i = 0; i < qtyChildrens; i++)
                        {
                            int idChild = _Appli.Scene.ObjectGetChildId(item.CompId, i);

                            var lstChildTree = item.Parent.Where(x => x.CompId == idChild).FirstOrDefault();

                            if (lstChildTree != null) lstChildTree.UComp.VisibleCb = lstChildTree.UComp.Selected;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Moves the highlight to the nearest earlier or later row in the shared list whose
        /// checkbox is visible. If no such row exists, nothing changes.
        /// </summary>
        public void SelectCursorControl(ucComponent comp, bool previous = true)
        {
            var treeComp = comp._Parent;
            var posicion = treeComp.Parent.IndexOf(treeComp);

            if (previous)
            {
                if (posicion > 0)
                {
                    bool visible = treeComp.Parent[posicion - 1].UComp.VisibleCb;

                    int contador = 1;
                    if (!visible)
                    {
                        // Counts hidden rows until a visible one is found. From position 5, with
                        // rows 4 and 3 hidden and row 2 visible, contador reaches 3 and row 2 is
                        // selected.
                        for (int i = posicion - 1; i >= 0; i--)
                        {
                            if (comp._Parent.Parent[i].UComp.VisibleCb) break;
                            contador++;
                        }
                    }

                    // When every earlier row is hidden, contador ends at posicion + 1, so the
                    // index is -1 and nothing is selected.
                    if (posicion - contador >= 0) SelectControl(treeComp.Parent[posicion - contador].UComp, null);
                }
            }
            else
            {
                if (posicion < treeComp.Parent.Count - 1)
                {
                    bool visible = treeComp.Parent[posicion + 1].UComp.VisibleCb;

                    int contador = 1;
                    if (!visible)
                    {
                        for (int i = posicion + 1; i < comp._Parent.Parent.Count; i++)
                        {
                            if (comp._Parent.Parent[i].UComp.VisibleCb) break;
                            contador++;
                        }
                    }

                    // Mirror of the backward case: if all later rows are hidden, the index reaches
                    // Count and the guard stops the selection.
                    if (treeComp.Parent.Count > posicion + contador) SelectControl(treeComp.Parent[posicion + contador].UComp, null);
                }
            }
        }

        /// <summary>
        /// The mouse arguments are ignored; the target row is highlighted and its own ItemSelected
        /// is raised.
        /// </summary>
        public void SelectControl(ucComponent comp, MouseEventArgs e)
        {
            ucComponentData_MouseClick(comp, null);
        }

        /// <summary>
        /// Toggles this row's checkbox before calling the handler, because the handler reads the
        /// already-toggled state as a mouse click would leave it. The handler ignores its sender,
        /// so the cascade applies to this row.
        /// </summary>
        public void ucComponent_KeyUp(ucComponent comp, MouseEventArgs e)
        {
            cbComponent.Checked = !cbComponent.Checked;

            if (!string.IsNullOrEmpty(comp.tbCantidad.Text)) comp.tbCantidad.Text = comp.tbCantidad.Text.Trim();

            cbComponent_CheckedChanged(comp, e);
        }

        private void pComponentData_DoubleClick(object sender, EventArgs e)
        {
            // Shows the scene layer id of this row's object in an information box.
            MessageBox.Show($"Capa del objeto: {_Appli.Scene.ObjectGetInfo(_Parent.CompId, SceneEnum.ObjectInfo.ObjectSceneLayerID)}", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
