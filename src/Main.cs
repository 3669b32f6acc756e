using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RenteMex
{
    public class Main : Form
    {
        public struct MAP_MANAGER_INFO
        {
            public int Index;
            public string Name;
            public int NonPK;
            public int ViewRange;
            public int ExperienceRate;
            public int MasterExpRate;
            public int ItemDropRate;
            public int ExcItemDropRate;
            public int SetItemDropRate;
            public int SocketItemDrop;
            public int GensBattle;
            public int CustomAttack;
            public int CustomPick;
            public int CustomStore;
            public int PkDropItem;
            public int DeathGate;
            public int LoginGate;
            public int HelperEnable;
            public int Party;
            public int Trade;
            public int Reset;
            public int ZenType;
            public int ZenRate;
        }
        public struct ITEM_INFO
        {
            public int Index;
            public string Value;
            public override string ToString()
            {
                return Value;
            }
        }
        public static List<MAP_MANAGER_INFO> m_MapInfo = new List<MAP_MANAGER_INFO>();
        public static List<MAP_MANAGER_INFO> m_Missing = new List<MAP_MANAGER_INFO>();
        // MapList's columns; from the third on, the settings in the order of MapManager.txt.
        private static readonly string[] Columns = "Numero Nombre NonPK ViewRange ExperienceRate MasterExpRate ItemDropRate ExcItemDropRate SetItemDropRate SocketItemDrop GensBattle CustomAttack CustomPick CustomStore PkDropItem DeathGate LoginGate HelperEnable Party Trade Reset ZenType ZenRate".Split(' ');
        private System.ComponentModel.IContainer components;
        private ListView MapList;
        private Button Add;
        public Main()
        {
            InitializeComponent();
            LoadMapManager();
            UpdateList(0);
        }
        private void LoadMapManager()
        {
            m_MapInfo.Clear();
            m_Missing.Clear();
            foreach (string FileLine in File.ReadAllLines("MapManager.txt"))
            {
                string Line = FileLine.Trim();
                if (Line.Length == 0 || Line.StartsWith("//"))
                {
                    continue;
                }
                // One part a column: the index, the 21 settings in the order of Columns, then the name as the rest of the line.
                string[] Part = Line.Split(new char[] { ' ', '\t' }, Columns.Length, StringSplitOptions.RemoveEmptyEntries);
                object Info = new MAP_MANAGER_INFO { Index = Convert.ToInt32(Part[0]), Name = Part[Columns.Length - 1].Trim() };
                for (int n = 2; n < Columns.Length; n++)
                {
                    typeof(MAP_MANAGER_INFO).GetField(Columns[n]).SetValue(Info, Convert.ToInt32(Part[n - 1]));
                }
                m_MapInfo.Add((MAP_MANAGER_INFO)Info);
            }
            for (int Index = 0; Index < 100; Index++)
            {
                if (!m_MapInfo.Exists(x => x.Index == Index))
                {
                    m_Missing.Add(new MAP_MANAGER_INFO { Index = Index });
                }
            }
        }
        public void UpdateList(int Index)
        {
            MapList.BeginUpdate();
            MapList.Items.Clear();
            foreach (MAP_MANAGER_INFO Info in m_MapInfo)
            {
                ListViewItem Item = MapList.Items.Add(Info.Index.ToString());
                Item.SubItems.Add(Info.Name);
                for (int n = 2; n < Columns.Length; n++)
                {
                    Item.SubItems.Add(typeof(MAP_MANAGER_INFO).GetField(Columns[n]).GetValue(Info).ToString());
                }
                if (Info.Index == Index)
                {
                    Item.Selected = true;
                    Item.EnsureVisible();
                }
            }
            MapList.EndUpdate();
        }
        private void Add_Click(object sender, EventArgs e)
        {
            new AddMap(this).ShowDialog();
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
            MapList = new ListView();
            Add = new Button();
            SuspendLayout();
            foreach (string Column in Columns)
            {
                MapList.Columns.Add(Column, -2);
            }
            MapList.Dock = DockStyle.Fill;
            MapList.FullRowSelect = true;
            MapList.HideSelection = false;
            MapList.MultiSelect = false;
            MapList.Name = "MapList";
            MapList.TabIndex = 0;
            MapList.View = View.Details;
            Add.Dock = DockStyle.Bottom;
            Add.Name = "Add";
            Add.Size = new Size(800, 35);
            Add.TabIndex = 1;
            Add.Text = "Agregar";
            Add.UseVisualStyleBackColor = true;
            Add.Click += new EventHandler(Add_Click);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(800, 300);
            Controls.Add(MapList);
            Controls.Add(Add);
            Name = "Main";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RenteMex - MapManager";
            ResumeLayout(false);
        }
    }
}
