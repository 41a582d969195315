/*
 * Manages an in-memory tenant list with a text quick filter and a modal for adding or editing
 * entries. OpenAddModal or EditTenant sets _isEditing and fills _currentTenant before opening the
 * modal. SaveTenant validates that buffer, then either swaps it into the list by Id or appends it,
 * and reports through the snackbar. The list lives only in this component, so changes are lost
 * when it is recreated.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanleRel.Client.Pages
{
    public partial class TenantManagement : ComponentBase
    {
        [Inject] private ISnackbar Snackbar { get; set; } = null!;

        /// <summary>
        /// The filter reads this field on every call, so edits to it take effect on the next
        /// evaluation.
        /// </summary>
        private string _searchString = "";
        private bool _isModalOpen = false;
        private bool _isEditing = false;

        // Hier hinterlegen wir den Mandanten, wenn wir ihn im Modal bearbeiten/anlegen
        private Tenant _currentTenant = new();

        private List<Tenant> _tenants = new()
        {
            new Tenant { Name = "CalriNia GmbH", ContactPerson = "Marc Mustermann", IsActive = true, EmployeeCount = 15 },
            new Tenant { Name = "SubCorp AG", ContactPerson = "Anna Schmidt", IsActive = true, EmployeeCount = 42 },
            new Tenant { Name = "Freelancer Network", ContactPerson = "Peter Parker", IsActive = false, EmployeeCount = 5 },
            new Tenant { Name = "Test-Mandant", ContactPerson = "Maria Mayer", IsActive = true, EmployeeCount = 2 }
        };

        /// <summary>
        /// A new delegate is built on each access and matches case-insensitive substrings in Name
        /// or ContactPerson. For example, a search for "corp" matches a Name of "XCorp". A blank or
        /// whitespace search lets every tenant through.
        /// </summary>
        private Func<Tenant, bool> _quickFilter => x =>
        {
            if (string.IsNullOrWhiteSpace(_searchString))
                return true;

            if (x.Name.Contains(_searchString, StringComparison.OrdinalIgnoreCase))
                return true;

            if (x.ContactPerson.Contains(_searchString, StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        };

        // === MODAL LOGIK ===

        private void OpenAddModal()
        {
            // A fresh Tenant carries a new Guid and sends SaveTenant down the append branch.
            _isEditing = false;
            _currentTenant = new Tenant(); // Leeren Datensatz anlegen
            _isModalOpen = true;
        }

        private void EditTenant(Tenant tenant)
        {
            _isEditing = true;

            // WICHTIG: Wir kopieren den Datensatz-Inhalt, bevor wir ihn im Modal bearbeiten.
            // Wenn der User auf "Abbrechen" klickt, sollen die Änderungen nämlich verworfen werden.
            _currentTenant = new Tenant
            {
                Id = tenant.Id,
                Name = tenant.Name,
                ContactPerson = tenant.ContactPerson,
                IsActive = tenant.IsActive,
                EmployeeCount = tenant.EmployeeCount
            };

            _isModalOpen = true;
        }

        private void SaveTenant()
        {
            // If either required field is blank, the method returns before the list changes or the
            // modal closes.
            if (string.IsNullOrWhiteSpace(_currentTenant.Name) ||
                string.IsNullOrWhiteSpace(_currentTenant.ContactPerson))
            {
                Snackbar.Add("Name und Ansprechpartner sind Pflichtfelder.", Severity.Error);
                return;
            }

            if (_isEditing)
            {
                // Alten Datensatz in der Liste finden und ersetzen
                var index = _tenants.FindIndex(t => t.Id == _currentTenant.Id);
                // When no entry has this Id, the list stays as it is and no message shows, but the
                // modal still closes.
                if (index != -1)
                {
                    // The copy object itself becomes the list entry, and the old instance is
                    // dropped.
                    _tenants[index] = _currentTenant;
                    Snackbar.Add("Änderungen gespeichert.", Severity.Success);
                }
            }
            else
            {
                // Neuen Mandant zur Liste hinzufügen
                _currentTenant.EmployeeCount = 0; // Neuer Mandant hat 0 Mitarbeiter
                // The same instance is stored. OpenAddModal and EditTenant replace _currentTenant
                // before the next edit, so the list entry is not touched afterwards.
                _tenants.Add(_currentTenant);
                Snackbar.Add("Neuer Mandant angelegt.", Severity.Success);
            }

            CloseModal();
        }

        private void CloseModal()
        {
            // Only hides the modal. _currentTenant keeps its values until the next open replaces
            // it.
            _isModalOpen = false;
        }
    }
}
