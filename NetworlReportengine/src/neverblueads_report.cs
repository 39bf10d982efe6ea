/*
 * Builds the text of two Perl scripts, one for the recent-days report and one for month-to-date,
 * and returns it for the caller to run. Each script joins its arguments, splits them on "##", and
 * takes the login, password, unid and user label from fixed positions. It logs in with
 * WWW::Mechanize, then, for each day in turn, submits a campaign CSV report and a sub-id CSV
 * report. Revenue is summed per key, and any campaign total above the sub-id total goes to the "No
 * subid" bucket. Every day with revenue adds a "subid::amount::clicks" list ending in the date and
 * USD. The script prints these lines, or "Failed" if there are none, then logs out and deletes its
 * cookie file.
 */
namespace NetworlReportengine
{
    /// <summary>
    /// Holds two Perl scripts as C# text. Each one logs in to the affiliate account and prints
    /// revenue per sub-id for each day, in US dollars. The two scripts differ only in their date
    /// range and in the names of their work files.
    /// </summary>
    public class neverblueads_report
    {
        #region Method to Get All Date Record
        /// <summary>
        /// Returns the script for the recent-days report. It covers today and the two days before
        /// it, taken from the local clock of the machine that runs the script.
        /// </summary>
        public string Get_all_neverblueeads()
        {
            // The start date comes from dateNegate(today, 2), and the dates given on the command
            // line are replaced by the local clock. For a run on 1/3/2024, 1 minus 2 is at or
            // below zero, so the date steps back to February. It adds 29 + (1 − 2), which gives
            // 28/2/2024. The outer loop first covers 28/2 and 29/2, where the month ends. It then
            // moves to 1/3 and stops once the next start, 1/4, passes today. The result is three
            // single-day fetches, each followed by a random pause of 0 to 19 seconds.
            string script = @"use strict;
use WWW::Mechanize;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {  $commandline = ""$commandline""."" "".shift(@ARGV);}
my @commargs;
@commargs = split /\##/, $commandline;
my $dir=$commargs[8];

$dir =~ s/ //g;

my $html=$commargs[7];

$html =~ s/ //g;

my $site = $commargs[0];

$site =~ s/ //g;

my $user  = $commargs[1];

$user =~ s/ //g;

my $pass = $commargs[2];

$pass =~ s/ //g;

my $unid = $commargs[3];

my $u_name = $commargs[6];

$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;

my $sess = $commargs[7];

my $dateFormat_cmd = $commargs[8];

$dateFormat_cmd =~ s/ //g;

my $startDt=$commargs[9];

$startDt =~ s/ //g;

my $endDt=$commargs[10];

$endDt =~ s/ //g;

my $date_t;
my @subIDStatsInfo;
my $index_main=0;
my $outStr;

my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";

my $endDt=$dayOfMonth.'/'.$month.'/'.$year;
my $tmpendDt1=$endDt;
$tmpendDt1=dateNegate($tmpendDt1,2);
my $startDt=$tmpendDt1;


my $endDtTemp=$endDt;

my $dir = '';

my $html=$dir."""";
my $headerFname=$html.$unid.""neverblueads_reort_today_c_lw.txt"";
my $cookFile=$html.$unid.""cook_Neverblue_reort_today_lw.txt"";



my $err_log = $html.$unid.""neverblueads_repTodayErrorLog_lw.txt"";
my $logFile=$html.$unid.""today_autoLog.txt"";

my $agent = WWW::Mechanize->new();
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(
                    file => ""$cookFile"",autosave => 1
                  ));
my $url=$site;
my $content ="""";
my $errMessageString;
my $emailString="""";
my $emailStringFlag=0;
my $emailStringMaxFlag=0;
my $global_webCurr_Bid="""";
my $outEmailString="""";
my $count=1;
my $flag=0;
my $flag1=0;
my $currFlag=0;
my $range=20;
my $flag2=0;
my %AffiliateInfo1;
my %CreativeInfo1;

my $logOutBufferFile;
my ($htmlPage,$htmlPageBuffer);
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $url='http://www.neverblueads.com/';
my $site=$url;
my $response = $agent->get($url);
                        if ($response->is_success)
                      {
		$htmlPage=$response->content;
		       }
                        else
                     {
       print ""ERROR \n"";
       goto ENDPROCESS;

}


login(\$htmlPage,$user,$pass);
checkForLogin($htmlPage);

$htmlPageBuffer=$htmlPage;
$logOutBufferFile=$htmlPageBuffer;
my $nm;
my %currency=(""1"" => ""USD"",
			  ""2"" => ""EUR"",
			  ""3"" => ""GBP"");

while(dateCompare($endDt,$endDtTemp)>=0)
{
	my($day1,$mon1,$yr1) =split(""\/"",$startDt);
	my $daysInMonth=daysInMonth($mon1,$yr1);
	$endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;
	my $endDt1;
	if(dateCompare($endDt,$endDtTemp)>=0)
	{
		$endDt1=$endDtTemp;
	}
	else
	{
		$endDt1=$endDt;
	}
	
	my $numDays=dateDiff($endDt1,$startDt);
	
	for(my $i=0;$i<=$numDays;$i++)
	{
		my ($d1,$m1,$y1)=split(""/"",$startDt);
		$startDt=int($d1).""/"".int($m1).""/"".$y1;
		$d1=""0"".int($d1) if($d1<10);
		$m1=""0"".int($m1) if($m1<10);
		$date_t=$y1.'-'.$m1.'-'.$d1;
		
		my $totalAmount;
		@subIDStatsInfo=();
		my %finalHash;
			
		my (@AffiliateInfo,@CreativeInfo,@subIDStatsInfo);
		my ($gloabalDiff,$gloabalDiffCreative,$globalPrice1,$globalPrice2);
		@AffiliateInfo=();
		@CreativeInfo=();
		
		$gloabalDiff=""""; $gloabalDiffCreative=""""; $globalPrice1=""""; $globalPrice2=""""; $flag2=0;
		my %finalHash;
		$totalAmount="""";
		
		clickReporting(\$url,$site,\$htmlPageBuffer);
		clickDisplayStats($url,$site,$htmlPageBuffer,$startDt,\@AffiliateInfo,\@CreativeInfo);
		
		
	my %totalHash1;
	for(my $i=0;$i<@AffiliateInfo;$i++)
	{
		my ($val1,$val2,$val3)=split(""##"",$AffiliateInfo[$i]);
		$val2=sprintf(""%.2f"",$val2);
		if(exists($totalHash1{$val1}))
		{
			$totalHash1{$val1}=$totalHash1{$val1}+$val2;
			$totalHash1{$val1}=sprintf(""%.2f"",$totalHash1{$val1});
		}
		else
		{
			$totalHash1{$val1}=$val2;
			$totalHash1{$val1}=sprintf(""%.2f"",$totalHash1{$val1});
		}
	}
		
	for(my $i=0;$i<@CreativeInfo;$i++)
	{
		my ($val1,$val2)=split(""##"",$CreativeInfo[$i]);
		$val2=sprintf(""%.2f"",$val2);
		if(exists($finalHash{$val1}))
		{
				$finalHash{$val1}=$finalHash{$val1}+$val2;
			$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
		}
		else
		{
			$finalHash{$val1}=$val2;
			$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
		}
	}

	my $tot;
	foreach $nm (keys %totalHash1) 
	{
		my $price_value=$totalHash1{$nm};
		$tot+=$price_value;
		
	}
    
	my $tot1;
	foreach $nm (keys %finalHash) 
	{
		my $price_value=$finalHash{$nm};
		$tot1+=$price_value;
		$totalAmount=$tot1;
	}
	
	$tot=sprintf(""%.2f"",$tot);
	$tot1=sprintf(""%.2f"",$tot1);
		
	my $diff=$tot -$tot1;
	$diff=sprintf(""%.2f"",$diff);
	if($diff > 0)
	{
		$globalPrice2=$diff;
		
	}
	
	my $nm;
	foreach $nm (keys %finalHash)
	{
	
		
		$nm =~ s/'/\'/ig;
		$finalHash{$nm} =~ s/'/\'/ig;
	
		$finalHash{$nm} =~ s/^\s+//ig;
		$finalHash{$nm} =~ s/\s+$//ig;
		if(!($finalHash{$nm} =~/^0.00$/is))
		{
			if($nm eq ""No subid Neverblueads"")
			{
				if($globalPrice2 ne """")
				{
					if(!($globalPrice2=~/^0.00$/is))
					{
						$globalPrice2 = $globalPrice2 + $finalHash{$nm};
						$finalHash{$nm}=$globalPrice2;
						$flag2=2;
						
					
					}
				}
				}
			$flag=2;
		}
	}
	
	
		if($globalPrice2 ne """" && $flag2 != 2)
	{
	
		$nm=""No subid Neverblueads"";
		if(!($globalPrice2=~/^0.00$/is))
			{
				$globalPrice2=$globalPrice2;
			
			}
		$finalHash{$nm}=$globalPrice2;
	
	}
	
	
	
	$totalAmount=sprintf(""%.2f"",$totalAmount);
	if($totalAmount ne """"){if($totalAmount ne ""0""){if(!($totalAmount=~/^0.00$/is))
				{
					if($globalPrice2 ne """")
					{
						$totalAmount=$totalAmount+$globalPrice2;
					}
					
				}
			}
			}
			
	
	if (%finalHash != undef) 
		{
		
			foreach $nm (keys %finalHash)
			{
			
			
				
				
				$nm =~ s/'/\'/ig;
				$finalHash{$nm} =~ s/'/\'/ig;
			
				
				$finalHash{$nm} =~ s/^\s+//ig;
				$finalHash{$nm} =~ s/\s+$//ig;
				if(!($finalHash{$nm} =~/^0.00$/is))
				{
					$outStr.=$nm.'::'.$finalHash{$nm}.'::'.$CreativeInfo1{$nm}.""##"";
					$flag=2;
				
				}
				
					
			
		}
		if($outStr=~/\#\#$/)
		{
		$outStr=~s/\#\#$//isg;
		$outStr.='#____#'.$date_t;
		$outStr.='#______#'.""USD&&&&&\n"";
			
		}
		}
		
		
	$startDt=dateAdd($startDt,1);
	my $random_number = int(rand($range));
	sleep($random_number);
	}
	$startDt=dateAdd($endDtTemp,1);
	$endDtTemp=$startDt;
	
}

ENDPROCESS:
  
 if($outStr ne """")
{
	print $outStr.""\n"";

}
else
{
	print ""Failed\n"";
	
}

logout($logOutBufferFile);
	
unlink($headerFname);

unlink($cookFile);

exit;

sub login
{
	my ($htmlPage,$user,$pass)=@_;
	if($$htmlPage=~/<form.*?action\W+(.*?)[""']/is)
	{
		my $url=$1;
		$$htmlPage=$';
		$$htmlPage=~/<\/form>/is;
		$$htmlPage=$`;
		my %formData;
		ParseAvailOptions(\%formData,$$htmlPage);
		$formData{'login'}=$user;
		$formData{'password'}=$pass;
		$formData{'x'}='17';
		$formData{'y'}='20';
		
		$site=$url;
		my $response = $agent->post($url,\%formData);
		if ($response->is_success)
		{
			$$htmlPage=$response->content;
			
		}
		else
		{
			my $errMessageString
				=""$u_name :: $theTime :: Could not get correct response while login.\n"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
		
	}
	else
	{
		my $errMessageString
			=""$u_name :: $theTime :: Form not found on home page to login.\n"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub checkForLogin
{
	my ($htmlPage) = @_;
	
	if($htmlPage=~/The email address or password you entered is invalid/is)
	{
		my $tmpStr=$theTime. ' UserName:- '.$user.'& Password: ****** are not correct for the '. $site;
		writeToFile($logFile,$tmpStr,1);
		goto ENDPROCESS;
	}
}

sub clickReporting
{
	my ($url,$site,$htmlPage)=@_;
	$$htmlPage=~s/<!--.*?-->//ig;
	$$htmlPage=~s/\&nbsp\;/ /ig;
	if($$htmlPage=~/name\W+statistics[""']/is)
	{
		$$htmlPage=$`;
		$$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$$url=$1.$$url;
		
		$$url=""https://secure.neverblue.com/aff/statistics_statisticsReport"";
		
		my $response = $agent->get($$url);
if ($response->is_success)
		{
			$$htmlPage=$response->content;
			
			
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while clickReporting.\n"";
			 goto ENDPROCESS;
	
}
			
		
		}
	else
	{
		my $errMessageString
			=""$u_name :: $theTime :: Name statistics not found.\n"";
writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub clickDisplayStats
{
	my ($url,$site,$htmlPage,$startDt,$AffiliateInfo,$CreativeInfo)=@_;
	
	my $endDt=$startDt;
	my $extra_htmlPage=$htmlPage;
	
my %formData;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	if($d1<10)
	{
$d1=""0"".int($d1);
	}
	if($d2<10)
	{
	$d2=""0"".int($d2);
	}
	if($m1<10)
	{
	$m1=""0"".int($m1);
	}
	if($m2<10)
	{
		$m2=""0"".int($m2);
	}

	my $dt1=$y1.'-'.$m1.'-'.$d1;
	my $dt2=$y2.'-'.$m2.'-'.$d2;
	
	if($htmlPage=~/<form/is)
	{
		$htmlPage=$';
		$htmlPage=~/<\/form>/is;
		$htmlPage=$';
		if($htmlPage=~/<form/is)
		{
			
			$formData{'report_type'}='campaign';
			$formData{'form[0][date_range_list][radio]'}='date_absolute';
			$formData{'form[0][date_range_list][date_absolute][startDate]_day'}=$d1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_month'}=$m1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_year'}=$y1;
			$formData{'form[0][date_range_list][date_absolute][startDate]'}=$dt1;
			$formData{'form[0][date_range_list][date_absolute][endDate]_day'}=$d2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_month'}=$m2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_year'}=$y2;
			$formData{'form[0][date_range_list][date_absolute][endDate]'}=$dt2;
			$formData{'form[0][date_range_list][date_relative]'}='today';
			$formData{'form[0][settings_list][campaign_id][select]'}='';
			$formData{'form[0][settings_list][campaign_id][other]'}='';
			$formData{'form[0][settings_list][site_id][select]'}='';
			$formData{'form[0][settings_list][site_id][other]'}='';
			$formData{'form[0][settings_list][subid]'}='';
			$formData{'form[0][settings_list][show_conversions]'}='true';
			$formData{'output_format'}='csv';
			$formData{'savename'}='';
			
			my $response = $agent->submit_form(
					form_number => 2,
					fields => \%formData
				);
			if ($response->is_success)
			{
				$htmlPage=$response->content;
							
			}
			else
			{
				my $errMessageString
					=""$u_name :: $theTime :: Could not get correct response while SubId.\n"";
				writeToFile_err($err_log, $errMessageString);
				goto ENDPROCESS;
			}
			
			parseCompaignTotalvalue($htmlPage,$AffiliateInfo);
			
			
			clickReporting(\$url,$site,\$extra_htmlPage);
			my %formData;
			$formData{'report_type'}='subid';
			$formData{'form[0][date_range_list][radio]'}='date_absolute';
			$formData{'form[0][date_range_list][date_absolute][startDate]_day'}=$d1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_month'}=$m1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_year'}=$y1;
			$formData{'form[0][date_range_list][date_absolute][startDate]'}=$dt1;
			$formData{'form[0][date_range_list][date_absolute][endDate]_day'}=$d2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_month'}=$m2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_year'}=$y2;
			$formData{'form[0][date_range_list][date_absolute][endDate]'}=$dt2;
			$formData{'form[0][date_range_list][date_relative]'}='today';
			$formData{'form[0][settings_list][campaign_id][select]'}='';
			$formData{'form[0][settings_list][campaign_id][other]'}='';
			$formData{'form[0][settings_list][site_id][select]'}='';
			$formData{'form[0][settings_list][site_id][other]'}='';
			$formData{'form[0][settings_list][subid]'}='';
			$formData{'form[0][settings_list][show_conversions]'}='true';
			$formData{'output_format'}='csv';
			$formData{'savename'}='';
			
			my $response = $agent->submit_form(
					form_number => 2,
					fields => \%formData
				);
			if ($response->is_success)
			{
				$htmlPage=$response->content;
							
			}
			else
			{
				my $errMessageString
					=""$u_name :: $theTime :: Could not get correct response while SubId.\n"";
				writeToFile_err($err_log, $errMessageString);
				goto ENDPROCESS;
			}
			
			my $resultFile=$htmlPage;
			parseCreativeInfo($htmlPage,$CreativeInfo);
			
			
		}
			
		else
		{
			my $errMessageString
				=""$u_name :: $theTime :: Form name  not found to click on Download Optional Info.\n"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
	}
	else
	{
		my $errMessageString
			=""$u_name :: $theTime :: Form name  not found to click on Download Optional Info.\n"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
	
}
sub parseCompaignTotalvalue
{
	my ($htmlPage,$AffiliateInfo)=@_;
	my @line=split('\n',$htmlPage);
	my $index_main=0;
	my $checkFlag=0;
	my ($index_info,$index_comm,$index_click);
	my @values;
	foreach my $val (@line)
	{
		@values = split(',', $val);
		
		if($checkFlag==0)
		{
			
			for(my $i=0;$i<@values;$i++)
			{
				
				$values[$i]=~s/^\s+//sg;
				$values[$i]=~s/\s+$//sg;
				if($values[$i]=~/^Campaign\s+Id$/is)
				{
					$index_info=$i;
				}
				if($values[$i]=~/^Revenue$/is)
				{
					$index_comm=$i;
				}
								if($values[$i]=~/^Clicks$/is)
				{
					$index_click=$i;
				}
			}
			if($index_info ne """" and $index_comm ne """" and $index_click ne """")
			
			{
				
				
				$checkFlag=1;
			
			}
		}
		
		if($checkFlag==1)
		{
			my $info=$values[$index_info];
			my $comm_info=$values[$index_comm];
			my $click=$values[$index_click];
			
			$comm_info=~/\s*(\W+).*?/is;
			my $symbol=$1;
			if ($symbol=='$')
			{
				$currFlag=1;
			}
			$comm_info=~s/\$//ig;
			$comm_info=~s/^\s+//is;
			$comm_info=~s/\s+$//is;
			
			
			$comm_info=~s/\$//ig;
			$info=~s/^\s+//is;
			$info=~s/\s+$//is;
			$info=~s/""//sg;
			$info=~s/'//sg;
			
			$comm_info=~s/""//sg;
			$comm_info=~s/'//sg;
			$click=~s/^\s+//is;
			$click=~s/\s+$//is;
			
			if($comm_info ne """" and $comm_info ne ""Revenue"")
			{
				if($comm_info ne ""0.00"")
				{
					if($info eq """")
					{
						$info = ""No subid Neverblueads"";
					}
				$AffiliateInfo->[$index_main++]=$info.'##'.$comm_info;
				$AffiliateInfo1{$info}=$click;
				}
			}
		}
		
	}
}

sub parseCreativeInfo
{
	my ($htmlPage,$CreativeInfo)=@_;
	my @line=split('\n',$htmlPage);
	my $index_main=0;
	my $checkFlag=0;
	my ($index_info,$index_comm,$index_click);
	my @values;
	foreach my $val (@line)
	{
		@values = split(',', $val);
		
		if($checkFlag==0)
		{
			
			for(my $i=0;$i<@values;$i++)
			{
				
				$values[$i]=~s/^\s+//sg;
				$values[$i]=~s/\s+$//sg;
				if($values[$i]=~/^Subid$/is)
				{
					$index_info=$i;
				}
				if($values[$i]=~/^Revenue$/is)
				{
					$index_comm=$i;
				}
				if($values[$i]=~/^Clicks$/is)
				{
					$index_click=$i;
				}
			}
			if($index_info ne """" and $index_comm ne """" and $index_click ne """")
			
			{
				
				
				$checkFlag=1;
			
			}
		}
		
		if($checkFlag==1)
		{
			my $info=$values[$index_info];
			my $comm_info=$values[$index_comm];
			my $click=$values[$index_click];
			
			$comm_info=~/\s*(\W+).*?/is;
			my $symbol=$1;
			if ($symbol=='$')
			{
				$currFlag=1;
			}
			$comm_info=~s/\$//ig;
			$comm_info=~s/^\s+//is;
			$comm_info=~s/\s+$//is;
			
			
			$comm_info=~s/\$//ig;
			$info=~s/^\s+//is;
			$info=~s/\s+$//is;
			$info=~s/""//sg;
			$info=~s/'//sg;
			
			$comm_info=~s/""//sg;
			$comm_info=~s/'//sg;
			$click=~s/^\s+//is;
			$click=~s/\s+$//is;
			
			if($comm_info ne """" and $comm_info ne ""Revenue"")
			{
				if($comm_info ne ""0.00"")
				{
					if($info eq """")
					{
						$info = ""No subid Neverblueads"";
					}
				$CreativeInfo->[$index_main++]=$info.'##'.$comm_info;
				$CreativeInfo1{$info}=$click;
				}
			}
		}
		
	}
}


sub ParseAvailOptions
{
    	my ($formData,$resultFile)=@_;
	my $nm;
	while($resultFile=~/<(select|input)/is)
	{
		my $tempFile;
		$resultFile=$';
		$tempFile=$';
		if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"") 
		{
			$tempFile=~/(.+?>)/is;    
			$tempFile=$1;
			if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i)))
			{
				
				if($tempFile=~/name\W+(.*?[""'\s])/is)
				{
					
					
					$nm=$1;
					$nm=~s/\W\z//i;
					if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) 
					{
						if($tempFile=~/value\s*=[""'](.*?[""'])/i)
						{
							$tempFile=$1;
							$tempFile=~s/\W\z//i;
						}
						elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
						{
							$tempFile=$1;
							$tempFile=~s/\W\z//i;
						}
						else
						{
							$tempFile="""";
						}
						$formData->{$nm}=$tempFile;
					}
					elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
					{
						$formData->{$nm}=""1"";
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
			$tempFile=~/name\W+(.*?[""'\s|>])/is;
			$nm=$1;
			$nm=~s/\W\z//i;
			$resultFile=~/<\/select/is; 
			$resultFile=$';
			$tempFile=$`.""</select"";
			
			if($tempFile=~/.*(<option.*selected.*?>)/is) 
			{						
				$tempFile=$1;
				if($tempFile=~/value\s*=\s*[""'](.*?[""'])/i)
				{
					$tempFile=$1;
					$tempFile=~s/\W\z//i;
				}
				elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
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
		$nm="""";
	}
	return 1;
}
sub writeToFile{

	my ($fileName,$content,$htmlFlag)=@_;

	open OUT, "">$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub writeToFile_err{

	my ($fileName,$content,$htmlFlag)=@_;

	open OUT, "">>$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub readFile{

	my $file = shift;
    	if(wantarray())
    	{
		open(INP,$file);
		my @line = <INP>;
		close(INP);
		return @line;
    	}
    	else
    	{
		undef($/);
		open(INP,$file) or print ""failed"";
		my $line = <INP>;
		close(INP);
		$/ = ""\n"";
		return $line;
    	}
}

sub dateNegate { 
	my ($d1,$numDays) = @_;
	$d1=~s/\s//g;
	$d1=~s/\W/\//g;

	my $dysInMonth;

	my($day,$mon,$yr) =split(""\/"",$d1);
	
		if(($day - $numDays)<=0)
		{
			if($mon == 1)
			{
				$yr=$yr-1;
				$mon=12;
			}
			else
			{
				$mon=$mon-1;
			}
			$dysInMonth=daysInMonth($mon,$yr);
			$day=$dysInMonth+($day-$numDays);
		}
		else
		{
			$day=$day-$numDays;
			$numDays=0;
		}
		
		return $day.""/"".$mon.""/"".$yr;
}
sub daysInMonth { 
           	
	my ($theMonth,$theYear) = @_;

	my @mon=(
		""31"",
		""28"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31""
	);

	my $dys = $mon[$theMonth-1];
	
	if ($theMonth == 2) 
	{ 
	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
		{
			$dys +=1; 
		}
	}
	return $dys;
}
sub dateCompare {

	my ($d1,$d2) = @_;
	$d1=~s/\s//g;
	$d2=~s/\s//g;
	$d1=~s/\W/\//g;
	$d2=~s/\W/\//g;
	
	my($day1,$mon1,$yr1) =split(""\/"",$d1);
	my($day2,$mon2,$yr2) =split(""\/"",$d2);
	
	if($yr1>$yr2)
	{return 1;}
	elsif($yr1<$yr2)
	{return -1;}
	elsif($mon1>$mon2)
	{return 1;}
	elsif($mon1<$mon2)
	{return -1;}
	elsif($day1>$day2)
	{return 1;}
	elsif($day1<$day2)
	{return -1;}
	else
	{return 0;}
}


sub dateAdd { 
	
	my ($d1,$numDays) = @_;

	$d1=~s/\s//g;
	$d1=~s/\W/\//g;

	my $dysInMonth;

	my($day,$mon,$yr) =split(""\/"",$d1);

	while($numDays>0)
	{
		
		$dysInMonth=daysInMonth($mon,$yr);
		if($numDays-($dysInMonth-$day)>0)
		{
			$numDays=$numDays-($dysInMonth-$day);
			$day=0;
			$mon=($mon%12)+1;
			if($mon==1)
			{
				$yr=$yr+1;
			}
			
		}
		else
		{
			$day=$numDays+$day;
			$numDays=0;
		}
		
	}

	return $day.""/"".$mon.""/"".$yr;


}


sub dateDiff { 

	my ($dt1,$dt2) = @_;
	my $dt3;
	my $dys=0;

	my $flg=dateCompare($dt1,$dt2);
	
	if($flg==-1)
	{
		$dt3=$dt1;
		$dt1=$dt2;
		$dt2=$dt3;
	}
	elsif($flg==0)
	{
		return 0;
	}
	
	my ($day1,$mon1,$yr1)=split(""\/"",$dt1);
	my ($day2,$mon2,$yr2)=split(""\/"",$dt2);
	if(($yr1-$yr2)>1)
	{
		$dys=($yr1-$yr2-1)*365;
		$dt2=dateAdd($dt2,$dys);
	}

	while(dateCompare($dt1,$dt2)!=0)
	{
		$dt2=dateAdd($dt2,1);
		++$dys;
	}

	return $dys;

}






sub logout
{
	my ($logOutBufferFile,$url)=@_;
	
	$url='https://secure.neverblue.com/aff/logout';
	my $response = $agent->get($url);
	if ($response->is_success)
	{
	   $htmlPage=$response->content;
	   
	}
	else
	{
	   print ""$u_name :: $theTime :: Could not get correct response while logout.\n"";
	   return;
	}


}";
            // The script is returned as text, and running it is left to the caller.
            return script;
        }

        #endregion

        #region Method to Get Month Record
        /// <summary>
        /// Returns the script for the month-to-date report. It covers the first of the current
        /// month through today, from the local clock.
        /// </summary>
        public string Get_Month_neverblueeads()
        {
            // This is the same verbatim-string rule as the recent-days script: a doubled quote is
            // one Perl double quote. The logic matches that script except for the start date. Here
            // it is day 1 of the current month. For example, a run on 15/6/2024 asks for 1/6/2024
            // through 15/6/2024, which is fifteen single-day report pairs. With a random pause of
            // up to 19 seconds after each day, a late-month run can take several minutes. The
            // cookie, header and log file names say "monthly" rather than "today". Both scripts
            // can therefore run for the same unid without sharing or deleting each other's cookie
            // file. On the first of the month, the start and end dates are equal, dateDiff returns
            // 0, and exactly one day is fetched.
            string script = @"use strict;
use WWW::Mechanize;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {  $commandline = ""$commandline""."" "".shift(@ARGV);}
my @commargs;
@commargs = split /\##/, $commandline;
my $dir=$commargs[8];

$dir =~ s/ //g;

my $html=$commargs[7];

$html =~ s/ //g;

my $site = $commargs[0];

$site =~ s/ //g;

my $user  = $commargs[1];

$user =~ s/ //g;

my $pass = $commargs[2];

$pass =~ s/ //g;

my $unid = $commargs[3];

my $u_name = $commargs[6];

$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;

my $sess = $commargs[7];

my $dateFormat_cmd = $commargs[8];

$dateFormat_cmd =~ s/ //g;

my $startDt=$commargs[9];

$startDt =~ s/ //g;

my $endDt=$commargs[10];

$endDt =~ s/ //g;

my $date_t;
my @subIDStatsInfo;
my $index_main=0;
my $outStr;

my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";

my $endDt=$dayOfMonth.'/'.$month.'/'.$year;
my $startDt='1/'.$month.'/'.$year;


my $endDtTemp=$endDt;

my $dir = '';

my $html=$dir."""";
my $headerFname=$html.$unid.""neverblueads_reort_monthly_c_lw.txt"";
my $cookFile=$html.$unid.""cook_Neverblue_reort_monthly_lw.txt"";



my $err_log = $html.$unid.""neverblueads_repMonthlyErrorLog_lw.txt"";
my $logFile=$html.$unid.""monthly_autoLog.txt"";

my $agent = WWW::Mechanize->new();
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(
                    file => ""$cookFile"",autosave => 1
                  ));
my $url=$site;
my $content ="""";
my $errMessageString;
my $emailString="""";
my $emailStringFlag=0;
my $emailStringMaxFlag=0;
my $global_webCurr_Bid="""";
my $outEmailString="""";
my $count=1;
my $flag=0;
my $flag1=0;
my $currFlag=0;
my $range=20;
my $flag2=0;
my %AffiliateInfo1;
my %CreativeInfo1;

my $logOutBufferFile;
my ($htmlPage,$htmlPageBuffer);
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $url='http://www.neverblueads.com/';
my $site=$url;
my $response = $agent->get($url);
                        if ($response->is_success)
                      {
		$htmlPage=$response->content;
		       }
                        else
                     {
       print ""ERROR \n"";
       goto ENDPROCESS;

}


login(\$htmlPage,$user,$pass);
checkForLogin($htmlPage);

$htmlPageBuffer=$htmlPage;
$logOutBufferFile=$htmlPageBuffer;
my $nm;
my %currency=(""1"" => ""USD"",
			  ""2"" => ""EUR"",
			  ""3"" => ""GBP"");

while(dateCompare($endDt,$endDtTemp)>=0)
{
	my($day1,$mon1,$yr1) =split(""\/"",$startDt);
	my $daysInMonth=daysInMonth($mon1,$yr1);
	$endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;
	my $endDt1;
	if(dateCompare($endDt,$endDtTemp)>=0)
	{
		$endDt1=$endDtTemp;
	}
	else
	{
		$endDt1=$endDt;
	}
	
	my $numDays=dateDiff($endDt1,$startDt);
	
	for(my $i=0;$i<=$numDays;$i++)
	{
		my ($d1,$m1,$y1)=split(""/"",$startDt);
		$startDt=int($d1).""/"".int($m1).""/"".$y1;
		$d1=""0"".int($d1) if($d1<10);
		$m1=""0"".int($m1) if($m1<10);
		$date_t=$y1.'-'.$m1.'-'.$d1;
		
		my $totalAmount;
		@subIDStatsInfo=();
		my %finalHash;
			
		my (@AffiliateInfo,@CreativeInfo,@subIDStatsInfo);
		my ($gloabalDiff,$gloabalDiffCreative,$globalPrice1,$globalPrice2);
		@AffiliateInfo=();
		@CreativeInfo=();
		
		$gloabalDiff=""""; $gloabalDiffCreative=""""; $globalPrice1=""""; $globalPrice2=""""; $flag2=0;
		my %finalHash;
		$totalAmount="""";
		
		clickReporting(\$url,$site,\$htmlPageBuffer);
		clickDisplayStats($url,$site,$htmlPageBuffer,$startDt,\@AffiliateInfo,\@CreativeInfo);
		
		
	my %totalHash1;
	for(my $i=0;$i<@AffiliateInfo;$i++)
	{
		my ($val1,$val2,$val3)=split(""##"",$AffiliateInfo[$i]);
		$val2=sprintf(""%.2f"",$val2);
		if(exists($totalHash1{$val1}))
		{
			$totalHash1{$val1}=$totalHash1{$val1}+$val2;
			$totalHash1{$val1}=sprintf(""%.2f"",$totalHash1{$val1});
		}
		else
		{
			$totalHash1{$val1}=$val2;
			$totalHash1{$val1}=sprintf(""%.2f"",$totalHash1{$val1});
		}
	}
		
	for(my $i=0;$i<@CreativeInfo;$i++)
	{
		my ($val1,$val2)=split(""##"",$CreativeInfo[$i]);
		$val2=sprintf(""%.2f"",$val2);
		if(exists($finalHash{$val1}))
		{
				$finalHash{$val1}=$finalHash{$val1}+$val2;
			$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
		}
		else
		{
			$finalHash{$val1}=$val2;
			$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
		}
	}

	my $tot;
	foreach $nm (keys %totalHash1) 
	{
		my $price_value=$totalHash1{$nm};
		$tot+=$price_value;
		
	}
    
	my $tot1;
	foreach $nm (keys %finalHash) 
	{
		my $price_value=$finalHash{$nm};
		$tot1+=$price_value;
		$totalAmount=$tot1;
	}
	
	$tot=sprintf(""%.2f"",$tot);
	$tot1=sprintf(""%.2f"",$tot1);
		
	my $diff=$tot -$tot1;
	$diff=sprintf(""%.2f"",$diff);
	if($diff > 0)
	{
		$globalPrice2=$diff;
		
	}
	
	my $nm;
	foreach $nm (keys %finalHash)
	{
	
		
		$nm =~ s/'/\'/ig;
		$finalHash{$nm} =~ s/'/\'/ig;
	
		$finalHash{$nm} =~ s/^\s+//ig;
		$finalHash{$nm} =~ s/\s+$//ig;
		if(!($finalHash{$nm} =~/^0.00$/is))
		{
			if($nm eq ""No subid Neverblueads"")
			{
				if($globalPrice2 ne """")
				{
					if(!($globalPrice2=~/^0.00$/is))
					{
						$globalPrice2 = $globalPrice2 + $finalHash{$nm};
						$finalHash{$nm}=$globalPrice2;
						$flag2=2;

						
					
					}
				}
				}
			$flag=2;
		}
	}
	
	
		if($globalPrice2 ne """" && $flag2 != 2)
	{
	
		$nm=""No subid Neverblueads"";
		if(!($globalPrice2=~/^0.00$/is))
			{
				$globalPrice2=$globalPrice2;
			
			}
		$finalHash{$nm}=$globalPrice2;
	
	}
	
	
	
	$totalAmount=sprintf(""%.2f"",$totalAmount);
	if($totalAmount ne """")
	{
		if($totalAmount ne ""0"")
			{
				if(!($totalAmount=~/^0.00$/is))
				{
					if($globalPrice2 ne """")
					{
						$totalAmount=$totalAmount+$globalPrice2;
					}
					
				}
			}
			}
			
	
	if (%finalHash != undef) 
		{
		
			foreach $nm (keys %finalHash)
			{
			
			
				
				
				$nm =~ s/'/\'/ig;
				$finalHash{$nm} =~ s/'/\'/ig;
			
				
				$finalHash{$nm} =~ s/^\s+//ig;
				$finalHash{$nm} =~ s/\s+$//ig;
				if(!($finalHash{$nm} =~/^0.00$/is))
				{
					$outStr.=$nm.'::'.$finalHash{$nm}.'::'.$CreativeInfo1{$nm}.""##"";
					$flag=2;
				
				}
				
					
			
		}
		if($outStr=~/\#\#$/)
		{
		$outStr=~s/\#\#$//isg;
		$outStr.='#____#'.$date_t;
		$outStr.='#______#'.""USD&&&&&\n"";
			
		}
		}
		
		
	$startDt=dateAdd($startDt,1);
	my $random_number = int(rand($range));
	sleep($random_number);
	}
	$startDt=dateAdd($endDtTemp,1);
	$endDtTemp=$startDt;
	
}

ENDPROCESS:
  
 if($outStr ne """")
{
	print $outStr.""\n"";

}
else
{
	print ""Failed\n"";
	
}

logout($logOutBufferFile);
	
unlink($headerFname);

unlink($cookFile);

exit;

sub login
{
	my ($htmlPage,$user,$pass)=@_;
	if($$htmlPage=~/<form.*?action\W+(.*?)[""']/is)
	{
		my $url=$1;
		$$htmlPage=$';
		$$htmlPage=~/<\/form>/is;
		$$htmlPage=$`;
		my %formData;
		ParseAvailOptions(\%formData,$$htmlPage);
		$formData{'login'}=$user;
		$formData{'password'}=$pass;
		$formData{'x'}='17';
		$formData{'y'}='20';
		
		$site=$url;
		my $response = $agent->post($url,\%formData);
		if ($response->is_success)
		{
			$$htmlPage=$response->content;
			
		}
		else
		{
			my $errMessageString
				=""$u_name :: $theTime :: Could not get correct response while login.\n"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
		
	}
	else
	{
		my $errMessageString
			=""$u_name :: $theTime :: Form not found on home page to login.\n"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub checkForLogin
{
	my ($htmlPage) = @_;
	
	if($htmlPage=~/The email address or password you entered is invalid/is)
	{
		my $tmpStr=$theTime. ' UserName:- '.$user.'& Password: ****** are not correct for the '. $site;
		writeToFile($logFile,$tmpStr,1);
		goto ENDPROCESS;
	}
}

sub clickReporting
{
	my ($url,$site,$htmlPage)=@_;
	$$htmlPage=~s/<!--.*?-->//ig;
	$$htmlPage=~s/\&nbsp\;/ /ig;
	if($$htmlPage=~/name\W+statistics[""']/is)
	{
		$$htmlPage=$`;
		$$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$$url=$1.$$url;
		
		$$url=""https://secure.neverblue.com/aff/statistics_statisticsReport"";
		
		my $response = $agent->get($$url);
		if ($response->is_success)
		{
			$$htmlPage=$response->content;
			
			
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while clickReporting.\n"";
			 goto ENDPROCESS;
		}
			
		}
	else
	{
		my $errMessageString
			=""$u_name :: $theTime :: Name statistics not found.\n"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}

sub clickDisplayStats
{
	my ($url,$site,$htmlPage,$startDt,$AffiliateInfo,$CreativeInfo)=@_;
	
	my $endDt=$startDt;
	my $extra_htmlPage=$htmlPage;
	my %formData;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	if($d1<10)
	{
		$d1=""0"".int($d1);
	}
	if($d2<10)
	{
	$d2=""0"".int($d2);
	}
	if($m1<10)
	{
	$m1=""0"".int($m1);
	}
	if($m2<10)
	{
		$m2=""0"".int($m2);
	}

	my $dt1=$y1.'-'.$m1.'-'.$d1;
	my $dt2=$y2.'-'.$m2.'-'.$d2;
	
	if($htmlPage=~/<form/is)
	{
		$htmlPage=$';
		$htmlPage=~/<\/form>/is;
		$htmlPage=$';
		if($htmlPage=~/<form/is)
		{
			
			$formData{'report_type'}='campaign';
			$formData{'form[0][date_range_list][radio]'}='date_absolute';
			$formData{'form[0][date_range_list][date_absolute][startDate]_day'}=$d1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_month'}=$m1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_year'}=$y1;
			$formData{'form[0][date_range_list][date_absolute][startDate]'}=$dt1;
			$formData{'form[0][date_range_list][date_absolute][endDate]_day'}=$d2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_month'}=$m2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_year'}=$y2;
			$formData{'form[0][date_range_list][date_absolute][endDate]'}=$dt2;
			$formData{'form[0][date_range_list][date_relative]'}='today';
			$formData{'form[0][settings_list][campaign_id][select]'}='';
			$formData{'form[0][settings_list][campaign_id][other]'}='';
			$formData{'form[0][settings_list][site_id][select]'}='';
			$formData{'form[0][settings_list][site_id][other]'}='';
			$formData{'form[0][settings_list][subid]'}='';
			$formData{'form[0][settings_list][show_conversions]'}='true';
			$formData{'output_format'}='csv';
			$formData{'savename'}='';
			
			my $response = $agent->submit_form(
					form_number => 2,
					fields => \%formData
				);
			if ($response->is_success)
			{
				$htmlPage=$response->content;
							
			}
			else
			{
				my $errMessageString
					=""$u_name :: $theTime :: Could not get correct response while SubId.\n"";
				writeToFile_err($err_log, $errMessageString);
				goto ENDPROCESS;
			}
			
			parseCompaignTotalvalue($htmlPage,$AffiliateInfo);
			
			
			clickReporting(\$url,$site,\$extra_htmlPage);
			my %formData;
			$formData{'report_type'}='subid';
			$formData{'form[0][date_range_list][radio]'}='date_absolute';
			$formData{'form[0][date_range_list][date_absolute][startDate]_day'}=$d1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_month'}=$m1;
			$formData{'form[0][date_range_list][date_absolute][startDate]_year'}=$y1;
			$formData{'form[0][date_range_list][date_absolute][startDate]'}=$dt1;
			$formData{'form[0][date_range_list][date_absolute][endDate]_day'}=$d2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_month'}=$m2;
			$formData{'form[0][date_range_list][date_absolute][endDate]_year'}=$y2;
			$formData{'form[0][date_range_list][date_absolute][endDate]'}=$dt2;
			$formData{'form[0][date_range_list][date_relative]'}='today';
			$formData{'form[0][settings_list][campaign_id][select]'}='';
			$formData{'form[0][settings_list][campaign_id][other]'}='';
			$formData{'form[0][settings_list][site_id][select]'}='';
			$formData{'form[0][settings_list][site_id][other]'}='';
			$formData{'form[0][settings_list][subid]'}='';
			$formData{'form[0][settings_list][show_conversions]'}='true';
			$formData{'output_format'}='csv';
			$formData{'savename'}='';
			
			my $response = $agent->submit_form(
					form_number => 2,
					fields => \%formData
				);
			if ($response->is_success)
			{
				$htmlPage=$response->content;
							
			}
			else
			{
				my $errMessageString
					=""$u_name :: $theTime :: Could not get correct response while SubId.\n"";
				writeToFile_err($err_log, $errMessageString);
				goto ENDPROCESS;
			}
			
			my $resultFile=$htmlPage;
			parseCreativeInfo($htmlPage,$CreativeInfo);
			
			
		}
			
		else
		{
			my $errMessageString
				=""$u_name :: $theTime :: Form name  not found to click on Download Optional Info.\n"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}
	}
	else
	{
		my $errMessageString
			=""$u_name :: $theTime :: Form name  not found to click on Download Optional Info.\n"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
	
}
sub parseCompaignTotalvalue
{
	my ($htmlPage,$AffiliateInfo)=@_;
	my @line=split('\n',$htmlPage);
	my $index_main=0;
	my $checkFlag=0;
	my ($index_info,$index_comm,$index_click);
	my @values;
	foreach my $val (@line)
	{
		@values = split(',', $val);
		
		if($checkFlag==0)
		{
			
			for(my $i=0;$i<@values;$i++)
			{
				
				$values[$i]=~s/^\s+//sg;
				$values[$i]=~s/\s+$//sg;
				if($values[$i]=~/^Campaign\s+Id$/is)
				{
					$index_info=$i;
				}
				if($values[$i]=~/^Revenue$/is)
				{
					$index_comm=$i;
				}
								if($values[$i]=~/^Clicks$/is)
				{
					$index_click=$i;
				}
			}
			if($index_info ne """" and $index_comm ne """" and $index_click ne """") 
			
			{$checkFlag=1;
			
			}
		}
		
		if($checkFlag==1)
		{
			my $info=$values[$index_info];
			my $comm_info=$values[$index_comm];
			my $click=$values[$index_click];
			
			$comm_info=~/\s*(\W+).*?/is;
			my $symbol=$1;
			if ($symbol=='$')
			{
				$currFlag=1;
			}
			$comm_info=~s/\$//ig;
			$comm_info=~s/^\s+//is;
			$comm_info=~s/\s+$//is;
			
			
			$comm_info=~s/\$//ig;
			$info=~s/^\s+//is;
			$info=~s/\s+$//is;
			$info=~s/""//sg;
			$info=~s/'//sg;
			
			$comm_info=~s/""//sg;
			$comm_info=~s/'//sg;
			$click=~s/^\s+//is;
			$click=~s/\s+$//is;
			
			if($comm_info ne """" and $comm_info ne ""Revenue"")
			{
				if($comm_info ne ""0.00"")
				{
					if($info eq """")
					{
						$info = ""No subid Neverblueads"";
					}
				$AffiliateInfo->[$index_main++]=$info.'##'.$comm_info;
				$AffiliateInfo1{$info}=$click;
				}
			}
		}
		
	}
}

sub parseCreativeInfo
{
	my ($htmlPage,$CreativeInfo)=@_;
	my @line=split('\n',$htmlPage);
	my $index_main=0;
	my $checkFlag=0;
	my ($index_info,$index_comm,$index_click);
	my @values;
	foreach my $val (@line)
	{
		@values = split(',', $val);
		
		if($checkFlag==0)
		{
			
			for(my $i=0;$i<@values;$i++)
			{
				
				$values[$i]=~s/^\s+//sg;
				$values[$i]=~s/\s+$//sg;
				if($values[$i]=~/^Subid$/is)
				{
					$index_info=$i;
				}
				if($values[$i]=~/^Revenue$/is)
				{
					$index_comm=$i;
				}
				if($values[$i]=~/^Clicks$/is)
				{
					$index_click=$i;
				}
			}
			if($index_info ne """" and $index_comm ne """" and $index_click ne """")
			
			{
				
				
				$checkFlag=1;
			
			}
		}
		
		if($checkFlag==1)
		{
			my $info=$values[$index_info];
			my $comm_info=$values[$index_comm];
			my $click=$values[$index_click];
			
			$comm_info=~/\s*(\W+).*?/is;
			my $symbol=$1;
			if ($symbol=='$')
			{
				$currFlag=1;
			}
			$comm_info=~s/\$//ig;
			$comm_info=~s/^\s+//is;
			$comm_info=~s/\s+$//is;
			
			
			$comm_info=~s/\$//ig;
			$info=~s/^\s+//is;
			$info=~s/\s+$//is;
			$info=~s/""//sg;
			$info=~s/'//sg;
			
			$comm_info=~s/""//sg;
			$comm_info=~s/'//sg;
			$click=~s/^\s+//is;
			$click=~s/\s+$//is;
			
			if($comm_info ne """" and $comm_info ne ""Revenue"")
			{
				if($comm_info ne ""0.00"")
				{
					if($info eq """")
					{
						$info = ""No subid Neverblueads"";
					}
				$CreativeInfo->[$index_main++]=$info.'##'.$comm_info;
				$CreativeInfo1{$info}=$click;
				}
			}
		}
		
	}
}


sub ParseAvailOptions
{
    	my ($formData,$resultFile)=@_;
	my $nm;
	while($resultFile=~/<(select|input)/is)
	{
		my $tempFile;
		$resultFile=$';
		$tempFile=$';
		if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"") 
		{
			$tempFile=~/(.+?>)/is;    
			$tempFile=$1;
			if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i)))
			{
				if($tempFile=~/name\W+(.*?[""'\s])/is)
				{
						 
					
					$nm=$1;
					$nm=~s/\W\z//i;
					if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) 
					{
						if($tempFile=~/value\s*=[""'](.*?[""'])/i)
						{
							$tempFile=$1;
							$tempFile=~s/\W\z//i;
						}
						elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
						{
							$tempFile=$1;
							$tempFile=~s/\W\z//i;
						}
						else
						{
							$tempFile="""";
						}
						$formData->{$nm}=$tempFile;
					}
					elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
					{
						$formData->{$nm}=""1"";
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
			$tempFile=~/name\W+(.*?[""'\s|>])/is;
			$nm=$1;
			$nm=~s/\W\z//i;
			$resultFile=~/<\/select/is;  
			$resultFile=$';
			$tempFile=$`.""</select"";
			
			if($tempFile=~/.*(<option.*selected.*?>)/is) 
			{								
				$tempFile=$1;
				if($tempFile=~/value\s*=\s*[""'](.*?[""'])/i)
				{
					$tempFile=$1;
					$tempFile=~s/\W\z//i;
				}
				elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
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
		$nm="""";  
	}
	return 1;
}
sub writeToFile{

	my ($fileName,$content,$htmlFlag)=@_;

	open OUT, "">$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub writeToFile_err{

	my ($fileName,$content,$htmlFlag)=@_;

	open OUT, "">>$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub readFile{

	my $file = shift;
    	if(wantarray())
    	{
		open(INP,$file);
		my @line = <INP>;
		close(INP);
		return @line;
    	}
    	else
    	{
		undef($/);
		open(INP,$file) or print ""failed"";
		my $line = <INP>;
		close(INP);
		$/ = ""\n"";
		return $line;
    	}
}

sub dateNegate { 
	my ($d1,$numDays) = @_;
	$d1=~s/\s//g;
	$d1=~s/\W/\//g;

	my $dysInMonth;

	my($day,$mon,$yr) =split(""\/"",$d1);
	
		if(($day - $numDays)<=0)
		{
			if($mon == 1)
			{
				$yr=$yr-1;
				$mon=12;
			}
			else
			{
				$mon=$mon-1;
			}
			$dysInMonth=daysInMonth($mon,$yr);
			$day=$dysInMonth;
		}
		else
		{
			$day=$day-$numDays;
			$numDays=0;
		}
		
		return $day.""/"".$mon.""/"".$yr;
}
sub daysInMonth { 
            	
	my ($theMonth,$theYear) = @_;

	my @mon=(
		""31"",
		""28"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31""
	);

	my $dys = $mon[$theMonth-1];
	
	if ($theMonth == 2) 
	{ 
	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
		{
			$dys +=1; 
		}
	}
	return $dys;
}
sub dateCompare {

	my ($d1,$d2) = @_;
	$d1=~s/\s//g;
	$d2=~s/\s//g;
	$d1=~s/\W/\//g;
	$d2=~s/\W/\//g;
	
	my($day1,$mon1,$yr1) =split(""\/"",$d1);
	my($day2,$mon2,$yr2) =split(""\/"",$d2);
	
	if($yr1>$yr2)
	{return 1;}
	elsif($yr1<$yr2)
	{return -1;}
	elsif($mon1>$mon2)
	{return 1;}
	elsif($mon1<$mon2)
	{return -1;}
	elsif($day1>$day2)
	{return 1;}
	elsif($day1<$day2)
	{return -1;}
	else
	{return 0;}
}


sub dateAdd { 
	
	my ($d1,$numDays) = @_;

	$d1=~s/\s//g;
	$d1=~s/\W/\//g;

	my $dysInMonth;

	my($day,$mon,$yr) =split(""\/"",$d1);

	while($numDays>0)
	{
		
		$dysInMonth=daysInMonth($mon,$yr);
		if($numDays-($dysInMonth-$day)>0)
		{
			$numDays=$numDays-($dysInMonth-$day);
			$day=0;
			$mon=($mon%12)+1;
			if($mon==1)
			{
				$yr=$yr+1;
			}
			
		}
		else
		{
			$day=$numDays+$day;
			$numDays=0;
		}
		
	}

	return $day.""/"".$mon.""/"".$yr;


}


sub dateDiff { 

	my ($dt1,$dt2) = @_;
	my $dt3;
	my $dys=0;

	my $flg=dateCompare($dt1,$dt2);
	
	if($flg==-1)
	{
		$dt3=$dt1;
		$dt1=$dt2;
		$dt2=$dt3;
	}
	elsif($flg==0)
	{
		return 0;
	}
	
	my ($day1,$mon1,$yr1)=split(""\/"",$dt1);
	my ($day2,$mon2,$yr2)=split(""\/"",$dt2);
	if(($yr1-$yr2)>1)
	{
		$dys=($yr1-$yr2-1)*365;
		$dt2=dateAdd($dt2,$dys);
	}

	while(dateCompare($dt1,$dt2)!=0)
	{
		$dt2=dateAdd($dt2,1);
		++$dys;
	}

	return $dys;

}






sub logout
{
	my ($logOutBufferFile,$url)=@_;
	
	$url='https://secure.neverblue.com/aff/logout';
	my $response = $agent->get($url);
	if ($response->is_success)
	{
	   $htmlPage=$response->content;
	   
	}
	else
	{
	   print ""$u_name :: $theTime :: Could not get correct response while logout.\n"";
	   return;
	}


}";
            // The month-to-date script is returned unchanged, as a single string.
            return script;
        }

        #endregion
    }
    
}
