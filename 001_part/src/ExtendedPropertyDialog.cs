/*
 * Lets the user view and edit one named extended property of a SQL Server Management Objects
 * collection as plain text. The constructor copies the current value into the text box, and the
 * Update button writes it back: blank text drops the property, while any other text creates the
 * property if it is absent and then alters it. HasContent tells the caller whether non-blank text
 * remains after loading or updating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
    
public sealed class ExtendedPropertyDialog : Form
{
    private IContainer components;
    private Panel dividerPanel;
    private RichTextBox definitionBox;
    private Button cancelButton;
    private Button updateButton;
    private ExtendedPropertyCollection properties;
    /// <summary>
    /// True only when the box holds more than whitespace.
    /// </summary>
    public bool HasContent;

    private String propertyName = string.Empty;
    
    public ExtendedPropertyDialog(ExtendedPropertyCollection ep, string prop)
    {
        InitializeComponent();
        propertyName = prop;
        try
        {
            properties = ep;                   
            string tempString = string.Empty;
            // A property that does not exist leaves the box empty, so HasContent starts false.
            if (ep.Contains(propertyName))
            {
                tempString = ep[propertyName].Value.ToString();
            }
            definitionBox.Text = tempString;
            HasContent = (definitionBox.Text.Trim() != string.Empty);
        }

        catch (Exception e)
        {
            SqlHelpers.ShowError(e.Message);
            // A load failure is shown and the result is preset to Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
    }
        
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) { components.Dispose(); }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedPropertyDialog));
        this.dividerPanel = new System.Windows.Forms.Panel();
        this.definitionBox = new System.Windows.Forms.RichTextBox();
        this.cancelButton = new System.Windows.Forms.Button();
        this.updateButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // dividerPanel
        // 
        this.dividerPanel.BackColor = System.Drawing.Color.DarkGray;
        this.dividerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.dividerPanel.Location = new System.Drawing.Point(0, 235);
        this.dividerPanel.Name = "DefDivider";
        this.dividerPanel.Size = new System.Drawing.Size(432, 1);
        this.dividerPanel.TabIndex = 22;
        // 
        // definitionBox
        // 
        this.definitionBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.definitionBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.definitionBox.Location = new System.Drawing.Point(0, 0);
        this.definitionBox.Name = "DefBox";
        this.definitionBox.Size = new System.Drawing.Size(432, 235);
        this.definitionBox.TabIndex = 19;
        this.definitionBox.Text = "";
        // 
        // cancelButton
        // 
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(239, 248);
        this.cancelButton.Name = "CancelBtn";
        this.cancelButton.Size = new System.Drawing.Size(88, 23);
        this.cancelButton.TabIndex = 21;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // updateButton
        // 
        this.updateButton.Location = new System.Drawing.Point(333, 248);
        this.updateButton.Name = "UpdateBtn";
        this.updateButton.Size = new System.Drawing.Size(86, 23);
        this.updateButton.TabIndex = 20;
        this.updateButton.Text = "Update";
        this.updateButton.UseVisualStyleBackColor = true;
        this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
        // 
        // DefinitionForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Gainsboro;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(432, 281);
        this.Controls.Add(this.dividerPanel);
        this.Controls.Add(this.definitionBox);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.updateButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("Sqldog")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DefinitionForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Definition";
        this.ResumeLayout(false);

    }

    private void UpdateButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Blank text means delete, and if the property is already absent nothing changes but
            // the dialog still closes with OK.
            if (definitionBox.Text.Trim() == string.Empty)
            {
                if (properties.Contains(propertyName))
                {
                    ExtendedProperty tempDes = properties[propertyName];
                    tempDes.Drop();

                }
            }
            else
            {
                ExtendedProperty tempDes;
                if (!properties.Contains(propertyName))
                {
                    tempDes = new ExtendedProperty();
                    tempDes.Name = propertyName;
                    properties.Add(tempDes);
                    // Create stores the new property on the server first, so the lookup below
                    // always finds it before the value is set.
                    tempDes.Create();
                }
                tempDes = properties[propertyName];

                // The stored value is trimmed, so leading and trailing whitespace typed by the
                // user is not kept.
                tempDes.Value = definitionBox.Text.Trim();
                tempDes.Alter();
            }

            HasContent = (definitionBox.Text.Trim() != string.Empty);

            // Assigning DialogResult closes the modal dialog, but after an error it stays open so
            // the user can retry or cancel.
            this.DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            SqlHelpers.ShowError(ex.Message);
        }
    }
}
