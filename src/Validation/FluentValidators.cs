/*
 * Validation rules for a client record and for a personal or organisation number string.
 * ClientValidator checks email and mobile number, adds a contact-person rule on request, and then
 * includes AccountValidator, so a single run reports both sets of failures. AccountValidator picks
 * account rules by PaymentType, handing bank, BankGiro and Postgiro numbers to
 * AccountValidationMethods. PersonnummerValidator turns a failed Personnummer construction into a
 * validation failure.
 */
using FluentValidation;
using FluentValidation.Validators;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.Validation
{
    public class ClientValidator : AbstractValidator<ClientResponse>
    {
        /// <summary>
        /// The contact-person rule is added only when organisationRules is true; by default it is
        /// skipped.
        /// </summary>
        public ClientValidator(bool organisationRules = false)

        {
            // Continue lets the format check run even after the empty check fails, so each failing
            // check can add its own message.
            RuleFor(i => i.email)
                .Cascade(CascadeMode.Continue)
                .NotEmpty()
                .WithMessage("Fyll i din mejladress")
                .EmailAddress(EmailValidationMode.Net4xRegex)
                .WithMessage("Det krävs en giltig e-postadress.");

            // Stop means an empty number reports only the first message. MinimumLength counts
            // characters, not digits, so "070-123456" passes.
            RuleFor(i => i.mobilephonenumber)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                .WithMessage("Fyll i ditt mobilnummer")
                .MinimumLength(10)
                .WithMessage("Det krävs ett giltig mobilnummer.");

            if (organisationRules)
            {
                RuleFor(i => i.contactperson)
                    .Cascade(CascadeMode.Continue)
                    .NotEmpty()
                    .WithMessage("Fyll i kontaktperson");
            }

            // Include adds AccountValidator's rules to this validator, so its failures land in the
            // same result.
            Include(new AccountValidator());
        }
    }

    public class AccountValidator : AbstractValidator<ClientResponse>
    {
        public AccountValidator()
        {
            // The condition is evaluated per instance at validation time, and exactly one of the
            // two branches applies.
            When(client => client.PaymentType == PaymentType.Bankkonto, () =>
            {
                // With Stop, "123" fails on Length and goes no further, while "12a4" passes Length
                // and fails on Matches.
                RuleFor(i => i.clearingno)
                    .Cascade(CascadeMode.Stop)
                    .NotEmpty()
                    .WithMessage("Clearingnummer måste anges för bankkonto")
                    .Length(4)
                    .WithMessage("Clearingnummer måste vara 4 siffror.")
                    .Matches(@"^[0-9]+$")
                    .WithMessage("Clearingnummer får enbart innehålla siffror.");


                // Matches passes a null or empty value, and Stop halts only when an earlier
                // validator fails, so the custom check still runs on a missing account number; it
                // is checked as an empty one.
                RuleFor(i => i.accountno)
                    .Cascade(CascadeMode.Stop)
                    .Matches(@"^[0-9]+$")
                    .WithMessage("Kontonummer får enbart innehålla siffror.")
                    .Custom((i, ctx) =>
                    {
                        // The whole instance is read because the check needs the clearing number
                        // as well as the account number.
                        var client = ctx.InstanceToValidate;
                        // Only the error text is reported; the account number returned
                        // alongside it (padded for some banks) is not used here.
                        var (_, validationError) = AccountValidationMethods.ValidateAccountNumber(client.clearingno, client.accountno ?? "");
                        if (!string.IsNullOrWhiteSpace(validationError))
                        {
                            ctx.AddFailure(validationError);
                        }
                    });
            })
            .Otherwise(() =>
            {
                // For every non-bank payment type, any clearing number is rejected.
                RuleFor(i => i.clearingno)
                    .Empty()
                    .WithMessage("Clearingnummer skall enbart anges för bankkonto.");

                // Payment types other than these three get only the clearing-number rule and no
                // account-number check.
                When(client => client.PaymentType == PaymentType.BankGiro, () =>
                {
                    RuleFor(i => i.accountno)
                        .Custom((i, ctx) =>
                        {
                            var client = ctx.InstanceToValidate;
                            // A null account number is checked as an empty one. Any non-blank text
                            // that comes back becomes the failure message.
                            var fail = AccountValidationMethods.ValidateBankGiro(client.accountno ?? "");
                            if (!string.IsNullOrWhiteSpace(fail))
                            {
                                ctx.AddFailure(fail);
                            }
                        });
                });
                When(client => client.PaymentType == PaymentType.Postgiro, () =>
                {
                    RuleFor(i => i.accountno)
                        .Custom((i, ctx) =>
                        {
                            var client = ctx.InstanceToValidate;
                            var fail = AccountValidationMethods.ValidatePostGiro(client.accountno ?? "");
                            if (!string.IsNullOrWhiteSpace(fail))
                            {
                                ctx.AddFailure(fail);
                            }
                        });
                });
            });
        }
    }

    public class PersonnummerValidator : AbstractValidator<string>
    {
        public PersonnummerValidator()
        {
            // MaximumLength also accepts shorter input, so stricter format checks are left to
            // Personnummer.
            RuleFor(i => i)
                .NotEmpty()
                .WithMessage("Person eller organisationnummer behöver anges.")
                .MaximumLength(10)
                .WithMessage("Person eller organisationnummer måste vara 10 siffror.")
                .Custom((i, ctx) =>
                {
                    try
                    {
                        // The object is discarded, since only whether construction throws matters.
                        // Exceptions other than PersonnummerException are not caught here.
                        _ = new Personnummer(i);
                    }
                    catch (PersonnummerException)
                    {
                        ctx.AddFailure("Ogiltig personnummer (ÅÅMMDDNNNN)");
                    }
                });
        }
    }
}
