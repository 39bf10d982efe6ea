/*
 * Supplies, as a C# string, a Perl program that downloads a currency web page, extracts values for
 * eleven currency codes and prints them. Get_Currency only builds and returns the text, so a
 * caller must save it and pass it to a Perl interpreter. The script pairs the codes in one table
 * row with the values in the following row by position. It prints one USD=...::MXN=... line,
 * appends a timestamped message to an error log when nothing was parsed, and deletes its cookie
 * file and saved page before exiting.
 */
namespace NetworlReportengine
{
    public class Currency
    {
        /// <summary>
        /// Returns the same fixed script on every call, because no parameter or field affects it.
        /// </summary>
        public string Get_Currency()
        {
            // In this verbatim string each doubled quote becomes one quote character in the Perl
            // text. For example, a code row USD, EUR and a value row 1.00, 0.92 produce the
            // entries USD##1.00 and EUR##0.92, which the split loop stores in $valUSD and $valEUR.
            // Codes outside the eleven are ignored, but any entry still sets the success flag, so
            // the failure branch runs only when no entries were parsed at all. A failed HTTP
            // request skips parsing and printing and jumps straight to cleanup.
            string script = @"#!/usr/bin/perl
use strict;
use LWP::UserAgent;
use HTTP::Cookies;
my $dir='';
my $html='';
$html=$dir.$html.'/htmlpages/';
my $headerFname=$html.""curr_c.txt"";
my $cookFile=$html.""cook_curr_c.txt"";
my $resultFname=""curr.html"";
my $err_log = $html.""currErrorLog.txt"";
my $agent = LWP::UserAgent->new;
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));
################### To get time
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $date_t = ""$year-$month-$dayOfMonth"";
#print $theTime; 
##################
my ($dsn,$user,$password,$disConnect,$query);
$dsn=""dbi:mysql:dbname=networks;host=localhost"";
$user=""DB_USER"";
$password=""DB_PASSWORD"";

my $htmlPage;
my $url='http://www.xe.com/';
my $response = $agent->get($url);
if ($response->is_success)
{
        $htmlPage=$response->content;
       writeToFile($resultFname,$htmlPage,1);
}
else
{
       goto ENDPROCESS;
}
my @curr_arr;
if($htmlPage=~/class=""currency"">/is)
{
    $htmlPage=$';
    $htmlPage=~/<tr>(.*?)<\/tr>/is;
    my $htmlPageContent=$1;
    $htmlPage=$';
    my $i=0;
    my $flag=0;
    while($htmlPageContent=~/class=""cur1\s+currencyB"">(.*?)<\/td>/is)
    {	
        $htmlPageContent=$';
        my $currSym=$1;
        $currSym=~s/<.*?>//isg;
        $currSym=~s/^\s+//is;
        $currSym=~s/\s+$//is;
        if($currSym ne """")
        {
            $curr_arr[$i++]=$currSym;
            $flag=1;
        }
    }
    if($flag==1)
    {
        $i=0;
        $htmlPage=~/<tr>(.*?)<\/tr>/is;
        my $htmlPageContent2=$1;
        while($htmlPageContent2=~/<td.*?class=""cur(\d+|Last) currencyA"">(.*?)<\/td>/is)
        {
            my $currValue=$2;
            $htmlPageContent2=$';
            if($currValue=~/class=""/is)
            {
                if($currValue=~/(.*?)<\//is)
                {
                    $currValue=$1;
                }
                $currValue=~s/<.*?>//ig;
                $currValue=~s/^\s+//is;
                $currValue=~s/\s+$//is;
            }
            else
            {
                $currValue=~s/<.*?>//ig;
                $currValue=~s/^\s+//is;
                $currValue=~s/\s+$//is;
            }
            if($currValue ne """")
            {
                $curr_arr[$i]=$curr_arr[$i].'##'.$currValue;
                $i++;
            }			
        }
    }
}
my ($valUSD,$valEUR,$valGBP,$valJPY,$valCAD,$valAUD,$valCHF,$valRUB,$valCNY,$valZAR,$valMXN);
my $i=0;
my $finalChkFlag=0;
for ($i=0;$i<@curr_arr;$i++)
{
    my ($cur,$value)=split('##',$curr_arr[$i]);	
    if($cur eq ""USD"")
    {
        $valUSD=	$value;
    }
    elsif($cur eq ""EUR"")
    {
        $valEUR=	$value;
    }
    elsif($cur eq ""GBP"")
    {
        $valGBP=	$value;
    }
    elsif($cur eq ""JPY"")
    {
        $valJPY=	$value;
    }
    elsif($cur eq ""CAD"")
    {
        $valCAD=	$value;
    }
    elsif($cur eq ""AUD"")
    {
        $valAUD=	$value;
    }
    elsif($cur eq ""CHF"")
    {
        $valCHF=	$value;
    }
    elsif($cur eq ""RUB"")
    {
        $valRUB=	$value;
    }
    elsif($cur eq ""CNY"")
    {
        $valCNY=	$value;
    }
    elsif($cur eq ""ZAR"")
    {
        $valZAR=	$value;
    }
    elsif($cur eq ""MXN"")
    {
        $valMXN=	$value;
    }
    $finalChkFlag=1;
}
print ""USD=""
           .$valUSD.""::EUR=""
           .$valEUR.""::GBP=""
           .$valGBP.""::JPY=""
           .$valJPY.""::CAD=""
           .$valCAD.""::AUD=""
           .$valAUD.""::CHF=""
           .$valCHF.""::RUB=""
           .$valRUB.""::CNY=""
           .$valCNY.""::ZAR=""
           .$valZAR.""::MXN=""
           .$valMXN.""
"";
if($finalChkFlag==0)
{
    my $errMessageString=""$theTime :: Website has been changed.
"";
    print ""Failed
"";
    writeToFile_err($err_log, $errMessageString);
    goto ENDPROCESS;
}
ENDPROCESS:
unlink($cookFile);
unlink($resultFname);

exit;

sub writeToFile_err
{
    my ($fileName,$content,$htmlFlag)=@_;	
    open OUT, "">>$fileName"" or print ""Cannot open $fileName for write :$!"";
    print OUT ""$content"";
    close OUT;
}

sub writeToFile
{
    my ($fileName,$content,$htmlFlag)=@_;	
    open OUT, "">$fileName"" or print ""Cannot open $fileName for write :$!"";
    print OUT ""$content"";
    close OUT;
}
";
            // The script writes curr.html with no directory prefix, so that file lands in whatever
            // working directory the script is run from.
            return script;
        }
    }
}
