// Example host of the back end: it does the host's part (the pack URI scheme, the credentials,
// the domain container) and calls the jobs through IQEDomain as the view model does.
using System;
using SelveDex.Business;
using SelveDex.Business.Interfaces;
using SelveDex.Config;
using SelveDex.DataObjects.Events;

static class Program
{
    static int Main(string[] args)
    {
        // CredentialController builds a pack URI; a WPF application registers the scheme at start.
        UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
        // The system credential for domain 1 and the user credential are read here; the container
        // built from them supplies every job called below.
        DomainContainer business = DomainInitializer.GetDomainContainer(CredentialController.GetSystemCredential(1), CredentialController.GetUserCredential());

        int exitCode = 0;
        // Shared by all three handlers: a failed job writes its message to standard error and sets
        // exitCode to 1, and only a successful one lets the handler print its items.
        Func<BaseEventArgs, bool> succeeded = e =>
        {
            if (!e.OperationSuccessful)
            {
                Console.Error.WriteLine(e.Message);
                exitCode = 1;
            }
            return e.OperationSuccessful;
        };
        // With no arguments job is empty and matches no branch; each branch also needs an exact
        // argument count, so "verses 1 2 3" falls to the usage message.
        string job = args.Length > 0 ? args[0] : "";
        if (job == "suras" && args.Length == 2)
        {
            business.Sura.GetSurasByLangCompleted = (sender, e) =>
            {
                if (succeeded(e)) foreach (var sura in e.Items) Console.WriteLine(sura.SuraID + ". " + sura.SuraName);
            };
            // The handler is assigned before the Async call so the result has somewhere to go; a
            // non-numeric LANG makes short.Parse throw before the job starts.
            business.Sura.GetSurasByLangAsync(short.Parse(args[1]));
        }
        else if (job == "verses" && args.Length == 5)
        {
            business.VerseResources.GetVersesContentCompleted = (sender, e) =>
            {
                if (succeeded(e)) foreach (var verse in e.Items) Console.WriteLine(verse.Value);
            };
            business.VerseResources.GetVersesContentAsync(short.Parse(args[1]), short.Parse(args[2]), short.Parse(args[3]), short.Parse(args[4]));
        }
        else if (job == "search" && args.Length == 3)
        {
            business.VerseResources.GetResultsOnesCompleted = (sender, e) =>
            {
                if (succeeded(e))
                    foreach (var hit in e.Items)
                        Console.WriteLine(hit.SuraNameEng + " " + hit.SuraID + ":" + hit.VerseNum + " (" + hit.ResourceName + ") " + hit.Value);
            };
            // The text is wrapped in % on both sides, the pattern form the tests also pass to the
            // search jobs.
            business.VerseResources.GetResultsOnesAsync("%" + args[1] + "%", short.Parse(args[2]));
        }
        else
        {
            Console.Error.WriteLine("usage: SelveDex.Example suras LANG | verses SURA FROM TO RESOURCE | search TEXT LANG");
            return 2;
        }
        // 0 when no handler saw a failure, 1 when one did; the usage path has already returned 2.
        return exitCode;
    }
}
