/*
 * Dialog that adds a map entry to the map lists held as static members of Main. On load it fills
 * the number dropdown from Main.m_Missing and the copy-from dropdown from Main.m_MapInfo. Clicking
 * Add takes the chosen missing entry, sets its name, optionally copies settings from a chosen
 * existing map, adds it to m_MapInfo, removes it from m_Missing, then calls UpdateList on the Main
 * passed to the constructor and closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RenteMex
{
    public class AddMap : Form
    {
        /// <summary>
        /// Owning Main instance; used only for the UpdateList call after an add.
        /// </summary>
        public Main GetMain;
        private System.ComponentModel.IContainer components;
        private TextBox MapName;
        private Label label1;
        private ComboBox MapIndex;
        private Label label2;
        private Label label3;
        private ComboBox MapConfig;
        private Button Add;
        public AddMap(Main SetMain)
        {
            GetMain = SetMain;
            InitializeComponent();
        }
        private void AddMap_Load(object sender, System.EventArgs e)
        {
            Main.m_Missing.ForEach(delegate (Main.MAP_MANAGER_INFO Item)
            {
                // Items are the raw index values, so Add_Click converts SelectedItem back with
                // Convert.ToInt32.
                MapIndex.Items.Add(Item.Index);
            });
            Main.m_MapInfo.ForEach(delegate (Main.MAP_MANAGER_INFO Item)
            {
                // Add_Click casts the selected item back to ITEM_INFO and finds the source map by
                // its Index, e.g. an item with Index 2 matches the m_MapInfo entry whose Index is
                // 2.
                MapConfig.Items.Add(new Main.ITEM_INFO
                {
                    Index = Item.Index,
                    Value = Item.Index + " - " + Item.Name,
                });
            });
        }
        private void Add_Click(object sender, System.EventArgs e)
        {
            // With no number chosen nothing is added and the dialog stays open.
            if (MapIndex.SelectedIndex == -1)
            {
                return;
            }
            int Index = System.Convert.ToInt32(MapIndex.SelectedItem);
            Main.MAP_MANAGER_INFO NewInfo = Main.m_Missing.Find(x => x.Index == Index);
            NewInfo.Index = Index;
            NewInfo.Name = MapName.Text;
            // Copying is optional; with no source chosen the new entry keeps its other values from
            // m_Missing.
            if (MapConfig.SelectedIndex != -1)
            {
                Main.ITEM_INFO Info = (Main.ITEM_INFO)MapConfig.SelectedItem;
                int InfoIndex = Main.m_MapInfo.FindIndex(x => x.Index == Info.Index);
                // If the source map is no longer in m_MapInfo, no settings are copied and the add
                // still goes ahead.
                if (InfoIndex != -1)
                {
                    Main.MAP_MANAGER_INFO CopyInfo = Main.m_MapInfo[InfoIndex];
                    NewInfo.NonPK = CopyInfo.NonPK;
                    NewInfo.ViewRange = CopyInfo.ViewRange;
                    NewInfo.ExperienceRate = CopyInfo.ExperienceRate;
                    NewInfo.MasterExpRate = CopyInfo.MasterExpRate;
                    NewInfo.ItemDropRate = CopyInfo.ItemDropRate;
                    NewInfo.ExcItemDropRate = CopyInfo.ExcItemDropRate;
                    NewInfo.SetItemDropRate = CopyInfo.SetItemDropRate;
                    NewInfo.SocketItemDrop = CopyInfo.SocketItemDrop;
                    NewInfo.GensBattle = CopyInfo.GensBattle;
                    NewInfo.CustomAttack = CopyInfo.CustomAttack;
                    NewInfo.CustomPick = CopyInfo.CustomPick;
                    NewInfo.CustomStore = CopyInfo.CustomStore;
                    NewInfo.PkDropItem = CopyInfo.PkDropItem;
                    NewInfo.DeathGate = CopyInfo.DeathGate;
                    NewInfo.LoginGate = CopyInfo.LoginGate;
                    NewInfo.HelperEnable = CopyInfo.HelperEnable;
                    NewInfo.Party = CopyInfo.Party;
                    NewInfo.Trade = CopyInfo.Trade;
                    NewInfo.Reset = CopyInfo.Reset;
                    NewInfo.ZenType = CopyInfo.ZenType;
                    NewInfo.ZenRate = CopyInfo.ZenRate;
                }
            }
            Main.m_MapInfo.Add(NewInfo);
            // The entry is found again by index and removed, so that number is not offered the
            // next time the dialog loads.
            Main.m_Missing.Remove(Main.m_Missing.Find(x => x.Index == Index));
            GetMain.UpdateList(Index);
            Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMap));
            MapName = new TextBox();
            label1 = new Label();
            MapIndex = new ComboBox();
            label2 = new Label();
            label3 = new Label();
            MapConfig = new ComboBox();
            Add = new Button();
            SuspendLayout();
            MapName.Location = new Point(137, 44);
            MapName.Name = "MapName";
            MapName.Size = new Size(151, 20);
            MapName.TabIndex = 0;
            label1.AutoSize = true;
            label1.Location = new Point(87, 47);
            label1.Name = "label1";
            label1.Size = new Size(44, 13);
            label1.TabIndex = 1;
            label1.Text = "Nombre";
            MapIndex.FormattingEnabled = true;
            MapIndex.Location = new Point(137, 17);
            MapIndex.Name = "MapIndex";
            MapIndex.Size = new Size(72, 21);
            MapIndex.TabIndex = 2;
            label2.AutoSize = true;
            label2.Location = new Point(87, 20);
            label2.Name = "label2";
            label2.Size = new Size(44, 13);
            label2.TabIndex = 3;
            label2.Text = "Numero";
            label3.AutoSize = true;
            label3.Location = new Point(12, 86);
            label3.Name = "label3";
            label3.Size = new Size(119, 13);
            label3.TabIndex = 5;
            label3.Text = "Copiar configuración de";
            MapConfig.FormattingEnabled = true;
            MapConfig.Location = new Point(137, 83);
            MapConfig.Name = "MapConfig";
            MapConfig.Size = new Size(151, 21);
            MapConfig.TabIndex = 4;
            Add.Location = new Point(137, 110);
            Add.Name = "Add";
            Add.Size = new Size(151, 35);
            Add.TabIndex = 6;
            Add.Text = "Agregar";
            Add.UseVisualStyleBackColor = true;
            Add.Click += new System.EventHandler(Add_Click);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(306, 160);
            Controls.Add(Add);
            Controls.Add(label3);
            Controls.Add(MapConfig);
            Controls.Add(label2);
            Controls.Add(MapIndex);
            Controls.Add(label1);
            Controls.Add(MapName);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "AddMap";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Agregar Mapa";
            Load += new System.EventHandler(AddMap_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
