/*
 * Provides helpers for the WinForms screens: centering forms, a logon loop, building pack and
 * quantity pairs for an article code, inserting tree nodes in alphabetical order, reapplying a
 * grid's sort, and merging pack quantities into a goods document. Logon shows the logon dialog
 * again after a not-found or permission error until the user succeeds, cancels or chooses guest.
 * The pairs built by FindQuantityByCode have the type AddDocumentItems takes, which adds them to
 * existing lines by pack id or creates new lines in both the document and its bound list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.DocManager.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.Forms;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.Globals.Forms;
using QuaneRen.Globals.Units;

using SocketClient = QuaneRen.MP2003.MobileDataServer.ProxyManager;


namespace QuaneRen.MP2003.DocManager.Forms
{
  internal class FormHelperCommon
  {
    public static void CenterForm(Form form)
    {
      if (form == null) { return; }

      // Centers on the primary screen: with a screen 1024 wide and a form 400 wide, Left = (1024 -
      // 400) / 2 = 312.
      form.Left = (Screen.PrimaryScreen.Bounds.Width - form.Width) / 2;
      form.Top = (Screen.PrimaryScreen.Bounds.Height - form.Height) / 2;
    }

    public static void CenterForm(Form form, Form parentForm)
    {
      if (parentForm == null)
      {
        CenterForm(form);
        return;
      }

      // Uses the midpoint of the parent's edges: a parent spanning 100 to 500 and a form 200 wide
      // give Left = (100 + 500 - 200) / 2 = 200.
      form.Left = (parentForm.Left + parentForm.Right - form.Width) / 2;
      form.Top = (parentForm.Top + parentForm.Bottom - form.Height) / 2;
    }

    public static bool Logon()
    {
      // Called for its side effect only; the returned instance is not kept.
      QuaneRen.MP2003.Documents.Services.ManagementService.GetUniqueInstance();

      LogonForm logonForm = new LogonForm();
      SocketClient.SessionClient client;
      InfoForm infoForm;

      // Leaves only by return; the two caught exception types are logged and shown, then the
      // dialog reopens, while any other exception propagates.
      while (true)
      {
        try
        {
          if (logonForm.ExecuteDemand() != DialogResult.OK)
          {
            return false;
          }
          // Guest gives the same false result as cancel, so no session is opened.
          if (logonForm.IsGuest == true)
          {
            return false;
          }
          // The server fetch and info form run only on request; otherwise the session is opened
          // straight from the entered password.
          if (logonForm.ConnectToServer == true)
          {
            client = DataProvider.GetUniqueInstance().ReceiveUser(logonForm.Password);

            infoForm = new InfoForm();
            infoForm.Execute(client, logonForm);
          }

          Application.DoEvents();
          Program.OpenSession(logonForm.Password);
          return true;
        }
        catch (NotFoundException e)
        {
          QuaneRen.Globals.Log.Write(e, QuaneRen.Globals.Log.MessageType.Warning, null);
          MPMessage.ShowInfo(e.Message);
        }
        catch (PermissionException pe)
        {
          QuaneRen.Globals.Log.Write(pe, QuaneRen.Globals.Log.MessageType.Warning, null);
          MPMessage.ShowInfo(pe.Message);
        }
      }
    }

    public static KeyValuePair<Pack, Quantity>[] FindQuantityByCode(int code)
    {
      // An unknown code yields an empty array, not null.
      List<KeyValuePair<Pack, Quantity>> result = new List<KeyValuePair<Pack, Quantity>>();

      Art art = Art.FindByCode(code, Program.UserSession);

      if (art == null)
      {
        return result.ToArray();
      }

      Pack[] packs = art.LoadPacks();

      foreach (Pack pack in packs)
      {
        // Each pack gets one unit in its own type and mask.
        var qt = new Quantity(1m, pack.PackDType, pack.QuantMask);
        result.Add(new KeyValuePair<Pack, Quantity>(pack, qt));
      }

      return result.ToArray();
    }
  }

  internal class FormHelper: FormHelperCommon
  {
    /// <summary>
    /// Добавляем ноду в дерево разделов.
    /// При добавлении упорядочиваем их по алфавиту.
    /// </summary>
    /// <param name="treeView">
    /// Дерево, в которое добавляем ноду.
    /// </param>
    /// <param name="parentNode">
    /// Родительская нода.
    /// </param>
    /// <param name="nodeToAdd">
    /// Добавляемая нода.
    /// </param>
    public static void AddTreeNode(
      TreeView treeView, 
      TreeNode parentNode, 
      TreeNode nodeToAdd,
      bool sort)
    {
      TreeNodeCollection nodes = null;
      
      // A null parent means the node goes to the root level.
      if (parentNode == null)
      {
        nodes = treeView.Nodes;
      }
      else
      {
        nodes = parentNode.Nodes;
      }

      if (!sort)
      {
        nodes.Add(nodeToAdd);
        return;
      }

      // Inserts before the first node whose text compares greater: with "Apple" and "Cherry",
      // adding "Banana" lands at index 1; equal texts place the new node after them.
      for (int i = 0; i < nodes.Count; i++)
      {
        if (string.Compare(nodes[i].Text, nodeToAdd.Text, false) > 0)
        {
          nodes.Insert(i, nodeToAdd);
          return;
        }
      }
      nodes.Add(nodeToAdd);
    }
    /// <summary>
    /// Обновляем сортировку грида.
    /// </summary>
    /// <param name="dgv">
    /// Целевой грид.
    /// </param>
    public static void UpdateGridSorting(DataGridView dgv)
    {
      DataGridViewColumn column = dgv.SortedColumn;

      // Does nothing when no column is sorted.
      if (column == null || dgv.SortOrder == SortOrder.None)
      {
        return;
      }

      if (dgv.SortOrder == SortOrder.Ascending)
      {
        dgv.Sort(column, ListSortDirection.Ascending);
      }
      else
      {
        dgv.Sort(column, ListSortDirection.Descending);
      }
    }

    public static bool AddDocumentItems(GoodDocument document, SortableBindingList<GoodItem> goodsBiList, KeyValuePair<Pack, Quantity>[] newItems)
    {
      bool addedSuccessfully = false;

      foreach (KeyValuePair<Pack, Quantity> newItem in newItems)
      {
        // Zero amounts are skipped.
        if (newItem.Value.Amount == 0)
          continue;

        bool exist = false;

        foreach (var item in document.DocumentItems)
        {
          // The first line with the same PackID gets the quantity added, and the bound list is not
          // touched.
          if (item.PackID == newItem.Key.PackID)
          {
            item.PackQuantity += newItem.Value;
            exist = true;
            break;
          }
        }

        if (exist == false)
        {
          GoodItem documentItem = document.CreateDocumentItem(newItem.Key);

          documentItem.PackQuantity = newItem.Value;

          document.DocumentItems.Add(documentItem);
          goodsBiList.Add(documentItem);

          addedSuccessfully = true;
        }
      }

      // True only if at least one new line was created; merging into existing lines alone gives
      // false.
      if (addedSuccessfully == true)
      {
        return true;
      }

      return false;
    }
  }
}
