/*
 * Drives the employee page with the shared page helpers: it opens the new-employee dialog, fills
 * its two fields, saves, edits rows and searches, then reads the grid back as pipe-joined rows.
 * The page starts with five rows. Six rows after a save means a row was added, and five after a
 * rejected save or an edit means none was.
 */
using Bunit;
using LanleRel.Client.Pages;

namespace LanleRel.Tests;

public class EmployeeManagementTests : PageTests
{
    /// <summary>
    /// Fills field 0 with the name and field 1 with the e-mail, then saves; the layout is returned
    /// unchecked so each test asserts its own outcome.
    /// </summary>
    private IRenderedComponent<LanleRel.Client.Layout.MainLayout> SaveNewEmployee(string name, string email)
    {
        var cut = RenderPage<EmployeeManagement>();
        Click(cut, "Neuer Mitarbeiter");
        Enter(cut, 0, name);
        Enter(cut, 1, email);
        Click(cut, "Speichern");
        return cut;
    }

    [Fact]
    public void NewEmployeeAppearsInTheGrid()
    {
        var cut = SaveNewEmployee("Erika Muster", "erika@firma.example");

        // WaitForAssertion retries until the save's confirmation has rendered, and only then is
        // the grid counted.
        cut.WaitForAssertion(() => Assert.Contains("Neuer Mitarbeiter angelegt.", cut.Markup));
        Assert.Equal(6, Rows(cut).Count);
        Assert.Contains("Erika Muster", Rows(cut)[^1]);
        Assert.Contains("CalriNia GmbH", Rows(cut)[^1]);
        // The icons are SVG markup in strings: their paths must reach the page well-formed.
        Assert.All(cut.FindAll(".mud-table-body svg path"), path => Assert.StartsWith("M", path.GetAttribute("d")));
    }

    [Fact]
    public void MissingEmailKeepsTheDialogOpenAndAddsNothing()
    {
        // A single space as e-mail must be rejected just like an empty one.
        var cut = SaveNewEmployee("Erika Muster", " ");

        cut.WaitForAssertion(() => Assert.Contains("Name und E-Mail sind Pflichtfelder.", cut.Markup));
        Assert.Single(cut.FindAll(".mud-dialog"));
        Assert.Equal(5, Rows(cut).Count);
    }

    [Fact]
    public void AadSyncedEmployeeIsReadOnlyWhileLocalOneIsEditedInPlace()
    {
        var cut = RenderPage<EmployeeManagement>();

        // Row 0 has both fields read-only and shows the managed notice, while row 2 takes a new
        // name; the count staying at five shows the edit replaced that row.
        EditRow(cut, 0);
        var inputs = cut.FindAll(".mud-dialog input");
        Assert.True(inputs[0].HasAttribute("readonly"));
        Assert.True(inputs[1].HasAttribute("readonly"));
        Assert.Contains("Wird durch AAD verwaltet", cut.Find(".mud-dialog").TextContent);
        Click(cut, "Abbrechen");

        EditRow(cut, 2);
        inputs = cut.FindAll(".mud-dialog input");
        Assert.False(inputs[0].HasAttribute("readonly"));
        Enter(cut, 0, "Johnny Doe");
        Click(cut, "Speichern");

        cut.WaitForAssertion(() => Assert.Contains("Änderungen gespeichert.", cut.Markup));
        Assert.Contains("Johnny Doe", Rows(cut)[2]);
        Assert.Equal(5, Rows(cut).Count);
    }

    [Fact]
    public void QuickSearchAlsoMatchesRoleAndTenant()
    {
        var cut = RenderPage<EmployeeManagement>();

        Search(cut, "designer");
        Assert.Contains("Peter Parker", Assert.Single(Rows(cut)));
        Search(cut, "SUBCORP");
        Assert.Contains("John Doe", Assert.Single(Rows(cut)));
    }

    [Fact]
    public void AadSyncShowsItsNotice()
    {
        var cut = RenderPage<EmployeeManagement>();

        Click(cut, "AAD Sync");

        cut.WaitForAssertion(() => Assert.Contains("Synchronisation mit Azure AD wird gestartet (Mock)...", cut.Markup));
    }
}
