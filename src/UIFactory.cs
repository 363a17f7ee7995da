/*
 * Builds the editor's tab pages and input controls from ConfigTool.xml in the working directory.
 * Create first loads the file as plain XML; if that does not parse, it inverts every byte and
 * parses the result instead. ParseApp and ParseDocument walk down to Page elements, and
 * ParseElement recursively turns each child element into a control placed on its parent. Every
 * data-bearing control is also appended to listControls_ in document order, so callers reach
 * values through GetControls while GetTabPages supplies the pages. Create must run before the
 * getters, which otherwise return empty lists and null strings.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
namespace TRConfigTool
{
    /// <summary>
    /// UIとそれに関するパラメータを読み込みます
    /// </summary>
    class UIFactory
    {
        /// <summary>
        /// Pages in the order their Page elements appear. Only ParseDocument adds to this list.
        /// </summary>
        private List<TabPage> listTabPages_ = new List<TabPage>();
        /// <summary>
        /// Only data-bearing controls go here: edit boxes, check boxes and combo boxes, in
        /// depth-first document order. Labels and group boxes are left out.
        /// </summary>
        private List<Control> listControls_ = new List<Control>();
        /// <summary>
        /// Set only from the Title attribute of a plain file's App root. It stays null for an
        /// inverted file or when the attribute is absent.
        /// </summary>
        private string formTitle_;
        /// <summary>
        /// Set only from the App root's Product attribute, so it follows the same rule as
        /// formTitle_.
        /// </summary>
        private string productName_;
        /// <summary>
        /// UIパラメータを読み込みます
        /// </summary>
        public void Create()
        {
            // ConfigTool.xmlに設定されているUIを作成します
            try {
                // Only XmlException and a missing file are caught here. FormatException from
                // Int32.Parse or Boolean.Parse, and an XmlException raised inside the
                // inverted-byte branch, propagate to the caller.
                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities that the
                // file refers to.
                doc.XmlResolver = null;
                try {
                    // A file that is not well-formed XML throws XmlException here, and control
                    // moves to the inverted-byte branch below.
                    doc.Load("ConfigTool.xml");
                    XmlElement nodeApp = doc.DocumentElement;
                    // The root name is compared ignoring case, so "app" also matches. Any other
                    // root leaves the form empty and raises no error.
                    if (String.Compare(nodeApp.Name, "App", StringComparison.OrdinalIgnoreCase) == 0) {
                        XmlAttributeCollection collectionApp = nodeApp.Attributes;
                        // Attribute names at this level are matched exactly, so an attribute
                        // spelled "title" is ignored.
                        for (int i = 0; i < collectionApp.Count; ++i) {
                            if (collectionApp[i].Name == "Title") {
                                formTitle_ = collectionApp[i].Value;
                            }
                            if (collectionApp[i].Name == "Product") {
                                productName_ = collectionApp[i].Value;
                            }
                        }
                        // An App root with no children still sets the title and product name but
                        // builds no pages.
                        if (nodeApp.HasChildNodes) {
                            ParseApp(nodeApp);
                        }
                    }
                } catch (XmlException) // 暗号化読み込み
                {
                    // The same file is read again as raw bytes. A buffer sized from
                    // FileInfo.Length receives the whole content in one Read call.
                    BinaryReader br = new BinaryReader(new FileStream(@"ConfigTool.xml", FileMode.Open,
                                                                        FileAccess.Read, FileShare.Read));
                    FileInfo fi = new FileInfo(@"ConfigTool.xml");
                    byte[] bContents = new byte[fi.Length];
                    br.Read(bContents, 0, Convert.ToInt32(fi.Length));
                    // XOR with 0xFF inverts each byte and restores the plain text. For example,
                    // 0xC3 becomes 0x3C, which is '<'.
                    for (int index = 0; index < fi.Length; ++index) {
                        bContents[index] = (byte)(bContents[index] ^ 0xFF);
                    }
                    string contentText = "";
                    // Each byte becomes one char with the same code, so the text is built byte for
                    // byte without a text encoding.
                    foreach(byte b in bContents) {
                        contentText += (char)b;
                    }
                    // LoadXml replaces whatever the failed Load left in doc, so nothing from the
                    // first attempt survives.
                    doc.LoadXml(contentText);
                    XmlElement nodeDocument = doc.DocumentElement;
                    // Unlike the plain format, the inverted content has Table as its root with no
                    // App wrapper. Title and Product are therefore never read on this path.
                    if (String.Compare(nodeDocument.Name, "Table", StringComparison.OrdinalIgnoreCase) == 0 &&
                        nodeDocument.HasChildNodes) {
                        ParseDocument(nodeDocument);
                    }
                }
            } catch (FileNotFoundException) // ファイルが無ければ何もしない
            {
            }
        }
        /// <summary>
        /// configファイルのアプリケーション設定を解析し、コントロールを作成します
        /// </summary>
        /// <param name="elem">アプリケーション設定を含むXMLノード</param>
        private void ParseApp(XmlElement elem)
        {
            // Only children named Table, ignoring case, are handed on. Comments, text nodes and
            // other elements under App are skipped.
            foreach (XmlNode elemDoc in elem.ChildNodes) {
                if (String.Compare(elemDoc.Name, "Table", StringComparison.OrdinalIgnoreCase) == 0 && elem.HasChildNodes) {
                    ParseDocument(elemDoc);
                }
            }
        }
        /// <summary>
        /// configファイルのドキュメント単位のラベル設定を解析し、コントロールを作成します
        /// </summary>
        /// <param name="elem">ドキュメントラベル設定を含むXMLノード</param>
        private void ParseDocument(XmlNode elem)
        {
            // Each Page child becomes one TabPage. Non-Page children of the Table are ignored.
            foreach(XmlNode elemPage in elem.ChildNodes) {
                if(String.Compare(elemPage.Name, "Page", StringComparison.OrdinalIgnoreCase) == 0){
                    var tabPage = new TabPage();
                    XmlAttributeCollection collection = elemPage.Attributes;
                    for (int i = 0; i < collection.Count; ++i) {
                        // The page title comes from the "value" attribute. It is matched
                        // case-sensitively here, unlike the control attributes in ParseElement.
                        if (collection[i].Name == "value") {
                            tabPage.Text = collection[i].Value;
                        }
                    }
                    // The page's controls are built before the page joins listTabPages_, so a
                    // listed page is already complete.
                    ParseElement(elemPage, tabPage);
                    listTabPages_.Add(tabPage);
                }
            }
        }
        /// <summary>
        /// configファイルの要素を解析し、parentにコントロールを作成します
        /// </summary>
        /// <param name="elem">要素設定を含むXMLノード</param>
        /// <param name="parent">作成するコントロールの親</param>
        private void ParseElement(XmlNode elem, Control parent)
        {
            // Each recognised element creates one control, and unknown element names and
            // attributes are ignored. Attribute names are matched ignoring case. Numbers and
            // booleans go through Int32.Parse and Boolean.Parse, which throw on values such as
            // "10px" or "yes".
            if (elem.HasChildNodes) {
                foreach (XmlNode element in elem.ChildNodes) {
                    if (String.Compare(element.Name, "GroupBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // Group boxes are containers: their children are parsed recursively with
                        // the box as parent, so nesting follows the XML. The x and y of a child
                        // are relative to the enclosing box.
                        var groupBox = new GroupBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                groupBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                groupBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                groupBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                groupBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "value", StringComparison.OrdinalIgnoreCase) == 0) {
                                groupBox.Text = collection[i].Value;
                            }
                        }
                        // The box is added to its parent only after all its children are attached.
                        // Its inputs still reach listControls_ in document order, before any later
                        // sibling's.
                        ParseElement(element, groupBox);
                        parent.Controls.Add(groupBox);
                    } else if (String.Compare(element.Name, "Label", StringComparison.OrdinalIgnoreCase) == 0) {
                        // Labels are static text and are not added to listControls_, so they never
                        // carry data.
                        var label = new Label();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                label.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                label.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                label.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                label.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "value", StringComparison.OrdinalIgnoreCase) == 0) {
                                label.Text = collection[i].Value;
                            }
                        }
                        parent.Controls.Add(label);
                    } else if (String.Compare(element.Name, "EditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // Plain edit box. The id attribute becomes the control Name, and
                        // defaultValue becomes the initial text. readOnly is read only for this
                        // element type.
                        var textBox = new MyTextBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "readOnly", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.ReadOnly = Boolean.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        // Added both to the visual parent and to listControls_; the list entry is
                        // how the value is read and written later.
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    }else if (String.Compare(element.Name, "ActionTypeEditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // Accepts the same attributes as EditBox except readOnly. The typed edit
                        // boxes that follow do not read readOnly either.
                        var textBox = new MyActionTypeTextBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        // Registered like every other input, in the position it holds in the XML.
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    } else if (String.Compare(element.Name, "MediaTypeEditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // MediaTypeEditBox reads exactly the attribute set that ActionTypeEditBox
                        // reads.
                        var textBox = new MyMediaTypeTextBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    } else if (String.Compare(element.Name, "WeekDayTypeEditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // WeekDayTypeEditBox reads exactly the attribute set that
                        // ActionTypeEditBox reads.
                        var textBox = new MyWeekdayTextBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    } else if (String.Compare(element.Name, "JointIOStatusEditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // Its click handler parses Text as hex, so defaultValue is read as hex
                        // digits, for example "00ff".
                        var textBox = new MyJointIOStatusTextBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    } else if (String.Compare(element.Name, "DigitalOutputStatusEditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // DigitalOutputStatusEditBox reads the same attributes as the other typed
                        // boxes.
                        var textBox = new MyDigitalOutputStatus();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    } else if (String.Compare(element.Name, "NumericTypeEditBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // The numeric box adds isNegative, minValue and maxValue. The limits are
                        // parsed as Int64, so values beyond the Int32 range are accepted.
                        var textBox = new MyNumericTextBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Height = Int32.Parse(collection[i].Value);
                       
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "isNegative", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Negative = Boolean.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "minValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.SetMinNumeric(Int64.Parse(collection[i].Value));
                            } else if (String.Compare(collection[i].Name, "maxValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.SetMaxNumeric(Int64.Parse(collection[i].Value));
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                textBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        // AllowValue children are applied only after every attribute on the
                        // element has been read.
                        if (element.HasChildNodes) {
                            ParseNumericTextBox(element, textBox);
                        }
                        // SetNumericType runs last, once the sign, limits and allowed values are
                        // all set on the box.
                        textBox.SetNumericType();
                        parent.Controls.Add(textBox);
                        listControls_.Add(textBox);
                    } else if (String.Compare(element.Name, "CheckBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        // isCheck sets the initial checked state, and value is the caption shown
                        // beside the box.
                        var checkBox = new MyCheckBox();
                        XmlAttributeCollection collection = element.Attributes;
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Height = Int32.Parse(collection[i].Value);
                   
                            } else if (String.Compare(collection[i].Name, "value", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "isCheck", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Checked = Boolean.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                checkBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        parent.Controls.Add(checkBox);
                        listControls_.Add(checkBox);
                    } else if (String.Compare(element.Name, "ComboBox", StringComparison.OrdinalIgnoreCase) == 0) {
                        var comboBox = new MyComboBox();
                        XmlAttributeCollection collection = element.Attributes;
                        // DropDownList limits the choices to the listed items, whose texts are the
                        // keys that GetData looks up.
                        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        if (element.HasChildNodes) {
                            // Counts Item elements so that an Item without a value attribute gets
                            // its position as its value. For example, Items "Off" and "On" with no
                            // values store "0" and "1", and SetData("1") selects "On".
                            int defaultValue = 0;
                            foreach (XmlNode n in element.ChildNodes) {
                                if (String.Compare(n.Name, "Item", StringComparison.OrdinalIgnoreCase) == 0) {
                                    XmlAttributeCollection coll = n.Attributes;
                                    // The Item's inner XML serves as both the shown text and the
                                    // dictionary key. Two Items with the same text therefore make
                                    // AddItem throw, because keys must be unique.
                                    string key = n.InnerXml;
                                    string value = defaultValue.ToString();
                                    for (int i = 0; i < coll.Count; ++i) {
                                        if (String.Compare(coll[i].Name, "value", StringComparison.OrdinalIgnoreCase) == 0) {
                                            value = coll[i].Value;
                                        }
                                    }
                                    // Shown entries and items_ are filled in the same loop, so
                                    // every listed text has a matching key.
                                    comboBox.Items.Add(n.InnerXml);
                                    comboBox.AddItem(key, value);
                                    defaultValue++;
                                }
                            }
                        }
                        // Attributes are applied after the items exist, so defaultValue can select
                        // by index. For example, defaultValue="1" selects the second Item, and an
                        // index past the last item throws.
                        for (int i = 0; i < collection.Count; ++i) {
                            if (String.Compare(collection[i].Name, "id", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Name = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "x", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Left = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "y", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Top = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "width", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Width = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "height", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Height = Int32.Parse(collection[i].Value);
                   
                            } else if (String.Compare(collection[i].Name, "value", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Text = collection[i].Value;
                            } else if (String.Compare(collection[i].Name, "defaultValue", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.SelectedIndex = Int32.Parse(collection[i].Value);
                            } else if (String.Compare(collection[i].Name, "visible", StringComparison.OrdinalIgnoreCase) == 0) {
                                comboBox.Visible = Boolean.Parse(collection[i].Value);
                            }
                        }
                        parent.Controls.Add(comboBox);
                        listControls_.Add(comboBox);
                    }
                }
            }
        }
        /// <summary>
        /// Each AllowValue child's inner text is parsed as Int64 and passed to SetValidValue. There
        /// is one call per child, in document order, and other children are ignored.
        /// </summary>
        private void ParseNumericTextBox(XmlNode elem, MyNumericTextBox textBox)
        {
            foreach (XmlNode n in elem.ChildNodes) {
                if (String.Compare(n.Name, "AllowValue", StringComparison.OrdinalIgnoreCase) == 0) {
                    textBox.SetValidValue(Int64.Parse(n.InnerXml));
                }
            }
        }
        /// <summary>
        /// Returns the list instance itself, so changes the caller makes also affect the factory's
        /// list.
        /// </summary>
        public List<TabPage> GetTabPages()
        {
            return listTabPages_;
        }
        /// <summary>
        /// The same list that ParseElement fills, holding input controls in the order they appear
        /// in the XML.
        /// </summary>
        public List<Control> GetControls()
        {
            return listControls_;
        }
        /// <summary>
        /// Null unless a plain file's App root had a Title attribute.
        /// </summary>
        public string GetFormTitle()
        {
            return formTitle_;
        }
        /// <summary>
        /// Null unless a plain file's App root had a Product attribute.
        /// </summary>
        public string GetProductName()
        {
            return productName_;
        }
    }
}
