/*
 * Builds Perl source that signs in to an AdSense account and prints per-channel earnings for today
 * and yesterday. The script keeps its session in a cookie jar, so login must succeed before any
 * report page is fetched. Each report fetch fills a shared hash of channel totals. After each
 * fetch, parseDate follows the link in the first cell of the last parsed row and reads the
 * report's start date from that page's form fields. A failed login or report request, or a missing
 * page marker, appends an error line and jumps to one exit label. That label prints the gathered
 * lines or "Failed", logs out and deletes the temp files.
 */
namespace NetworlReportengine
{
    /// <summary>
    /// Holds a Perl script as text and returns it unchanged; nothing in this class parses or runs
    /// it.
    /// </summary>
    public class google_adsense
    {
        /// <summary>
        /// Returns the whole script on every call, and the text never varies. The script reads one
        /// argument string split on "##": site, user, password, a unit id that prefixes its temp
        /// file names, and a display name used in error lines. Spaces are stripped from the first
        /// three fields. The display name is only trimmed at its ends.
        /// </summary>
        public string Get_All_google_adsense()
        {
            // Each report row takes cell 1 as the channel name, cell 3 as clicks and cell 6 as
            // earnings. A $, euro or pound sign in the earnings sets the currency flag that
            // %currency maps to USD, EUR or GBP, and a comma becomes a dot, so "&euro;1,25" yields
            // 1.25 in EUR. Rows with the same name are summed. Each output line is
            // name::earnings::clicks, then #____# and the date, then #______# and the currency.
            // ParseAvailOptions gathers input and selected-option values by name and joins
            // repeated input names as "&name=value". Single-digit day or month values are padded,
            // so 7 becomes 07.
            string script = @"use strict;
use LWP::UserAgent;
use HTTP::Cookies;
use DBI;
my $commandline ='';
while (@ARGV) {
  $commandline = ""$commandline"".' '.shift(@ARGV);
}
my @commargs;
@commargs = split /##/, $commandline;
my $site = $commargs[0];$site =~ s/ //g;
my $user  = $commargs[1];$user =~ s/ //g;
my $pass = $commargs[2];$pass =~ s/ //g;
my $unid = $commargs[3];
my $u_name = $commargs[4];$u_name =~ s/^\s+//g;$u_name =~ s/\s+$//g;

my %subIDStatsInfo1;
my $startDt;
my $endDt;
my $finalTotal;
my $outStr;
my $link_date;
my $date_t;
my $htmlPage;
my $currencyFlag=0;
my %currency=(""1"" => ""USD"",
			  ""2"" => ""EUR"",
			  ""3"" => ""GBP"");
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";

my $dir = '';
my $html=$dir.'';
my $resultFname=$html.$unid.""google-adsense_today.html"";
my $cookFile=$html.$unid.""cook_google-adsense_today.txt"";
my $err_log = $html.$unid.""google-adsense_today_ErrorLog.txt"";

my $agent = LWP::UserAgent->new;
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));


my $url='https://www.google.com/accounts/ServiceLoginBox?service=adsense&ltmpl=login&ifr=true&rm=hide&fpui=3&nui=15&alwf=true&passive=true&continue=https://www.google.com/adsense/login-box-gaiaauth&followup=https://www.google.com/adsense/login-box-gaiaauth&hl=en_US';
my $site=$url;
my $response = $agent->get($url);
if ($response->is_success)
{
		$htmlPage=$response->content;
}
else
{
		my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
}

login(\$htmlPage,$user,$pass);
my %finalHash;

my $htmlPageBuffer=$htmlPage;
clickTopChannelsToday(\$htmlPage,\%finalHash);
parseDate();
if($date_t ne """" and $date_t ne ""0000-00-00"")
{
	foreach my $nm( keys %finalHash)
	{
		$outStr.=$nm.'::'.$finalHash{$nm}.'::'.$subIDStatsInfo1{$nm}.""##"";
		if($outStr ne """")
		{
			$outStr=~s/\#\#$//is;
			$outStr.='#____#'.$date_t;
			$outStr.='#______#'.$currency{$currencyFlag}.""
"";
		}
	}
}

%finalHash=();
clickTopChannelsYesterday(\$htmlPageBuffer,\%finalHash);
parseDate();
if($date_t ne """" and $date_t ne ""0000-00-00"")
{
	
	foreach my $nm( keys %finalHash)
	{
		$outStr.=$nm.'::'.$finalHash{$nm}.'::'.$subIDStatsInfo1{$nm}.""##"";
		if($outStr ne """")
		{
			$outStr=~s/\#\#$//is;
			$outStr.='#____#'.$date_t;
			$outStr.='#______#'.$currency{$currencyFlag}.""
"";
		}
	}
}


		
		
ENDPROCESS:
if($outStr ne """")
{
	print $outStr.""
"";
}
else
{
	print ""Failed
"";
	
}
logout();
unlink($resultFname);
unlink($cookFile);
exit;

sub login
{
	my ($htmlPage,$user,$pass)=@_;
	if($$htmlPage=~/<form/is)
	{
		my %formData;
		my %formData1;
		ParseAvailOptions(\%formData1,$$htmlPage);
		$formData{'continue'}='https://www.google.com/adsense/login-box-gaiaauth';
		$formData{'followup'}='https://www.google.com/adsense/login-box-gaiaauth';
		$formData{'service'}='adsense';
		$formData{'nui'}='15';
		$formData{'fpui'}='3';
		$formData{'ifr'}='true';
		$formData{'rm'}='hide';
		$formData{'ltmpl'}='login';
		$formData{'hl'}='en_US';
		$formData{'alwf'}='true';
		$formData{'ltmpl'}='login';
		$formData{'GA3T'}=$formData1{'GA3T'};
		$formData{'Email'}=$user;
		$formData{'Passwd'}=$pass;
		$url='https://www.google.com/accounts/ServiceLoginBoxAuth';
		my $response = $agent->post($url,\%formData);
		if ($response->is_success)
		{
			$$htmlPage=$response->content;
		}
		else
		{
			 my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
		$$htmlPage=~/<a href=""(.*?)""/is;
		$url=$1;
		$url=~s/\%25/\%/isg;
		$url=~s/\%3A/\:/isg;
		$url=~s/\%3F/\?/isg;
		$url=~s/\%2F/\//isg;
		$url=~s/\%2C/\,/isg;
		$url=~s/\%26/\&/isg;
		$url=~s/\%3D/\=/isg;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
				$$htmlPage=$response->content;
			   		
		}
		else
		{
			 my $errMessageString=""$u_name :: $theTime :: Could not get correct response after login.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
		
		$$htmlPage=~s/\&\#39\;/""/isg;
		$$htmlPage=~/url=""(.*?)""/is;
		$url=$1;
		$url=~s/amp\;//isg;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
				$$htmlPage=$response->content;
			 	
		}
		else
		{
			my $errMessageString=""$u_name :: $theTime :: Could not get correct response afrer login redirection.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
		}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Form  not found while login.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
	}

sub logout {
	my $url =""https://www.google.com/adsense/gaialogout"";
	my $response = $agent->get($url);
}

sub clickTopChannelsToday
{
	my ($resultFile)=@_;
	my %formData;
	my $i=1;
	
	my $url='https://www.google.com/adsense/report/overview?timePeriod=today';
	my $response = $agent->get($url);
	if ($response->is_success)
	{
			$$resultFile=$response->content;
		 	
	}
	else
	{
			my $errMessageString=""$u_name :: $theTime :: Could not get correct response while click on today link.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
	}
	
	if($$resultFile=~/>\s*top\s+channels\s*</is)
	{
		$$resultFile=$';
		$$resultFile=~/<\/tr>/is;
		$$resultFile=$';
		$$resultFile=~/<tr\s+class=""entity\s+AFC""\s+style=""display:none\;"">/is;
		$$resultFile=$`;
		while($$resultFile=~/<tr.*?>(.*?)<\/tr>/is)
		{
			$$resultFile=$';
			my $bufferFile=$1;
			my $cnt=1;
			my ($compName,$finalPrice,$click);
			while($bufferFile=~/<td.*?>(.*?)<\/td>/is)
			{
				my $content_value=$1;
				$bufferFile=$';
				my $link_temp=$content_value;
				$content_value=~s/<.*?>//g;
				$content_value=~s/\r//g;
				$content_value=~s/\n//g;
				$content_value=~s/\t//g;
				if($cnt==1)
				{
					$compName=$content_value;
					$compName=~s/^\s+//g;
					$compName=~s/\s+$//g;
					$link_date=$link_temp;
				}
				elsif($cnt==3)
				{
					$click=$content_value;
					$click=~s/^\s+//g;
					$click=~s/\s+$//g;
				}
				elsif($cnt==6)
				{
					$finalPrice=$content_value;
					if($finalPrice=~s/\$//is)
					{
						$currencyFlag=1;
					}
					elsif($finalPrice=~s/\xE2\x82\xAC|&euro;//is)
					{
						$currencyFlag=2;
					}
					elsif($finalPrice=~s/\xC2\xA3|&pound;//is)
					{
						$currencyFlag=3;
					}
				}
				$cnt++;
			}
			if($compName ne """" and $finalPrice ne """")
			{
				$finalPrice=~s/\,/\./g;
				$finalPrice=~s/^\s+//g;
				$finalPrice=~s/\s+$//g;
				if(exists $finalHash{$compName})
				{
					$finalHash{$compName}=$finalHash{$compName}+$finalPrice;
					
				}
				else
				{
					$finalHash{$compName}=+$finalPrice;
				}
				$finalTotal+=$finalPrice;
				$subIDStatsInfo1{$compName}=$click;
			}
		}
	}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: website change - Top channels link not found-.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub clickTopChannelsYesterday
{
	my ($resultFile)=@_;
	my %formData;
	my $i=1;
	
	my $url='https://www.google.com/adsense/report/overview?timePeriod=yesterday';
	my $response = $agent->get($url);
	if ($response->is_success)
	{
			$$resultFile=$response->content;
			
	}
	else
	{
			my $errMessageString=""$u_name :: $theTime :: Could not get correct response while click on yesterday link.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
	}
	
	if($$resultFile=~/>\s*Top-Channels\s*<\/a>/is)
	{
		$$resultFile=$';
		$$resultFile=~/<\/tr>/is;
		$$resultFile=$';
		$$resultFile=~/<tr\s+class=""entity\s+AFC""\s+style=""display:none\;"">/is;
		$$resultFile=$`;
		while($$resultFile=~/<tr.*?>(.*?)<\/tr>/is)
		{
			$$resultFile=$';
			my $bufferFile=$1;
			my $cnt=1;
			my ($compName,$finalPrice,$click);
			while($bufferFile=~/<td.*?>(.*?)<\/td>/is)
			{
				my $content_value=$1;
				$bufferFile=$';
				my $link_temp=$content_value;
				$content_value=~s/<.*?>//g;
				$content_value=~s/\r//g;
				$content_value=~s/\n//g;
				$content_value=~s/\t//g;
				if($cnt==1)
				{
					$compName=$content_value;
					$compName=~s/^\s+//g;
					$compName=~s/\s+$//g;
					$link_date=$link_temp;
				}
				elsif($cnt==3)
				{
					$click=$content_value;
					$click=~s/^\s+//g;
					$click=~s/\s+$//g;
				}
				elsif($cnt==6)
				{
					$finalPrice=$content_value;
					if($finalPrice=~s/\$//is)
					{
						$currencyFlag=1;
					}
					elsif($finalPrice=~s/\xE2\x82\xAC|&euro;//is)
					{
						$currencyFlag=2;
					}
					elsif($finalPrice=~s/\xC2\xA3|&pound;//is)
					{
						$currencyFlag=3;
					}
				}
				$cnt++;
			}
			if($compName ne """" and $finalPrice ne """")
			{
				$finalPrice=~s/\,/\./g;
				$finalPrice=~s/^\s+//g;
				$finalPrice=~s/\s+$//g;
				if(exists $finalHash{$compName})
				{
					$finalHash{$compName}=$finalHash{$compName}+$finalPrice;
				}
				else
				{
					$finalHash{$compName}=+$finalPrice;
				}
				$finalTotal+=$finalPrice;
				$subIDStatsInfo1{$compName}=$click;
			}
		}
	}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: website change - Top channels link not found-.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub parseDate
{
	my $htmlPage;
	if($link_date=~/<a\s+href=""(.*?)""/is)
	{
		my $url='https://www.google.com'.$1;
		$url=~s/amp\;//ig;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			my %formData;
			ParseAvailOptions(\%formData,$htmlPage);
			my $d1=$formData{'dateRange.customDate.start.day'};
			my $m1=$formData{'dateRange.customDate.start.month'};
			my $y1=$formData{'dateRange.customDate.start.year'};
			if($d1<10)
			{
				$d1='0'.int($d1);
			}
			if($m1<10)
			{
				$m1='0'.int($m1);
			}
			if($d1 ne """" and  $m1 ne """" and $y1 ne """")
			{
				$date_t=$y1.'-'.$m1.'-'.$d1;
			}
		}
	}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub writeToFile
{     my ($fileName,$content,$htmlFlag)=@_;
     if($htmlFlag==1)
     {
          open OUT, "">:utf8"", $fileName or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
     else
     {
          open OUT, "">$fileName"" or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
}

sub writeToFile_err
{my ($fileName,$content,$htmlFlag)=@_;
     if($htmlFlag==1)
     {
          open OUT, "">:utf8"", $fileName or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
     else
     {
          open OUT, "">>$fileName"" or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
}

sub ParseAvailOptions{    		my ($formData,$resultFile)=@_;
	my $nm;
	while($resultFile=~/<(select|input)/is)
	{
		my $tempFile;
		$resultFile=$';
		$tempFile=$resultFile;
		if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"") 
		{
			$tempFile=~/(.+?>)/is;    			$tempFile=$1;
			if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i)))
			{
				if($tempFile=~/name\W+(.*?[""|\s|'])/is)
				{
					$nm=$1;
					$nm=~s/\W\z//i;
					if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) 
					{
						if($tempFile=~/\Wvalue.*?[""|'](.*?[""|'])/i)
						{
							$tempFile=$1;
							$tempFile=~s/\W\z//i;
						}
						elsif($tempFile=~/\Wvalue\W*=(.+?[\s|>])/i)
						{
							$tempFile=$1;
							$tempFile=~s/\W\z//i;
						}
						else
						{
							$tempFile="""";
						}
						if(exists($formData->{$nm}))
						{
							$formData->{$nm}=$formData->{$nm}.""&"".$nm.""="".$tempFile;
						}
						else
						{
							$formData->{$nm}=$tempFile;
						}
					}
					elsif($tempFile=~/type\W+radio/i and $tempFile=~/checked/i)
					{
						if($tempFile=~/value\W+(\d+)/i)
						{
							$tempFile=$1;
							$formData->{$nm}=$tempFile;
						}
					}
					elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
					{
						$formData->{$nm}=""on"";
					}
					elsif($tempFile=~/type\W+checkbox/i)
					{
						$formData->{$nm}="""";
					}
				}
			}
					}
		elsif($1 eq ""Select"" or $1 eq ""select"" or $1 eq ""SELECT"") 
		{
			  		$tempFile=~/(.+?>)/is;
			$tempFile=$1;
			if($tempFile=~/name\W+(.*?[""|'|\s|>])/is)
			{
				$nm=$1;
				$nm=~s/\W\z//i;
				$resultFile=~/<(\/select>|\/tr>)/is; 				$resultFile=$';
				$tempFile=$`.""</select"";
				if($tempFile=~/.*(<option.*selected.*?>)/is) 								{
															$tempFile=$1;
					if($tempFile=~/value=""(.*?"")/i)
					{
						$tempFile=$1;
						$tempFile=~s/\W\z//i;
					}
					elsif($tempFile=~/value='(.*?')/i)
					{
						$tempFile=$1;
						$tempFile=~s/\W\z//i;
					}
					elsif($tempFile=~/value=(.+?[\s|>])/i)
					{
						$tempFile=$1;
						$tempFile=~s/\W\z//i;
					}
					else
					{
						$tempFile="""";
					}
				}
				else
				{
					$tempFile="""";
				}
				$formData->{$nm}=$tempFile;
				}
		}
		$nm="""";  	}

	return 1;
}
";

            // The caller gets Perl source and must run it itself, with the "##"-joined arguments
            // described above.
            return script;
        }
    }
}
