/*
 * Modal dialog that registers an event's subject, under one chosen tag, with each service the
 * registration processor returns for that event. The processor supplies the title, subject text,
 * tag criteria setup, service list and image view model, and does the registration itself. The
 * constructor prepares everything. The Add command stays disabled until the subject is non-empty
 * and a tag is selected. OnAdd then builds one request per reachable service and marks the dialog
 * accepted. Disposing the view model disposes the subject image, which cancels a load that is
 * still running.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class SubjectRegistrationDialogViewModel : DialogViewModel, IDisposable
	{
		/// <summary>
		/// Blocks until the dialog closes, then disposes the view model whether or not the user
		/// added anything.
		/// </summary>
		public static void ShowDialog(object owner, IEventSubjectRegistrationProcessor registrationProcessor, ExternalServiceGroup targetGroup, ExternalServiceEvent e)
		{
			using (var viewModel = new SubjectRegistrationDialogViewModel(registrationProcessor, targetGroup, e))
			{
				new Dialog(owner, new SubjectRegistrationDialogView(), viewModel).ShowDialog();
			}
		}
		readonly IEventSubjectRegistrationProcessor _registrationProcessor;
		readonly ExternalServiceGroup _targetGroup;
		readonly ExternalServiceEvent _event;
		readonly List<ExternalService> _services;
		string _subject;
		/// <summary>
		/// Throws ArgumentNullException if any argument is null, before the processor is called.
		/// </summary>
		public SubjectRegistrationDialogViewModel(IEventSubjectRegistrationProcessor registrationProcessor, ExternalServiceGroup targetGroup, ExternalServiceEvent e)
		{
			_registrationProcessor = registrationProcessor;
			if (_registrationProcessor == null)
			{
				throw new ArgumentNullException();
			}

			_targetGroup = targetGroup;
			if (_targetGroup == null)
			{
				throw new ArgumentNullException();
			}

			_event = e;
			if (_event == null)
			{
				throw new ArgumentNullException();
			}

			Title = _registrationProcessor.GetDialogTitle();
			{
				// The subject starts as text the processor derives from the event. The user can
				// edit it through the Subject property.
				_subject = _registrationProcessor.GetSubject(_event);

				TagCriteria = new ValueListCriteriaViewModel("Tag", false)
				{
					Title = _registrationProcessor.GetTagTitle(),
				};

				// GetHiddenTagIdentifiers is called twice, once to test for null and once to pass
				// the value on.
				if (_registrationProcessor.GetHiddenTagIdentifiers() != null)
				{
					TagCriteria.SetHiddenValueIdentifiers(_registrationProcessor.GetHiddenTagIdentifiers());
				}

				// The same service list feeds the tag criteria and, later, the loop in OnAdd.
				// Changes to the list after construction therefore affect both.
				_services = _registrationProcessor.GetServices(_event);
				TagCriteria.SetSelectedServices(_services);
			}

			SubjectImage = _registrationProcessor.CreateImageViewModel(_event);

			AddCommand = new RelayCommand(OnAdd, CanAdd);
		}
		public string SubjectTitle => _registrationProcessor.GetSubjectTitle();
		public string Subject
		{
			get => _subject;
			set => SetProperty(ref _subject, value);
		}
		public ValueListCriteriaViewModel TagCriteria { get; private set; }
		public ISubjectImageViewModel SubjectImage { get; private set; }
		public ICommand AddCommand { get; private set; }
		#region command handlers

		/// <summary>
		/// Re-evaluated by RelayCommand. With a subject of "" or null, or no selected tag, Add
		/// stays disabled.
		/// </summary>
		bool CanAdd(object args)
		{
			return !string.IsNullOrEmpty(Subject) && TagCriteria.SelectedValue != null;
		}
		void OnAdd(object args)
		{
			// Requires the target group to belong to a server; otherwise it throws before any
			// registration is sent.
			if (_targetGroup.Server == null)
			{
				throw new InvalidOperationException();
			}

			foreach (var i in _services)
			{
				bool serviceUnreachable = false;
				// A service is skipped when it is reported unreachable or yields null identifiers.
				var identifiers = TagCriteria.GetSelectedIdentifiers(i, out serviceUnreachable);

				if (!serviceUnreachable && identifiers != null)
				{
					// Exactly one tag identifier is required per service. Services earlier in the
					// loop have already been registered when this throws.
					if (identifiers.Count != 1)
					{
						throw new InvalidOperationException();
					}

					var r = new EventSubjectRegistrationRequest
					{
						Service = i,
						Event = _event,
						Subject = _subject,
						TagIdentifier = identifiers[0],
						TagTitle = TagCriteria.SelectedValue.Title,
					};

					_registrationProcessor.Register(r);
				}
			}

			// Set only after the loop completes without throwing.
			DialogResult = true;
		}
		#endregion

		public void Dispose()
		{
			SubjectImage?.SafeDispose();
		}
	}
}
