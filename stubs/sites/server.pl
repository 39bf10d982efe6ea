#!/usr/bin/perl
# Site stand-in server: stands in for the sites that NetworkReport and the engine's scripts reach
# (reports.example, www.xe.com and each network's site), none of which can be had here. It is an HTTP
# proxy on 127.0.0.1: a plain request arrives with an absolute URL, https arrives as CONNECT host:443
# and is answered over TLS with the self-signed certificate standin.pem. Every answer is computed from
# the data file given at start (JSON, see README.md) and the request. Each site is one site-*.pl file
# beside this one that adds its host names to %site.
#   perl stubs/sites/server.pl PORT DATAFILE
use strict;
use warnings;
use IO::Socket::INET;
use IO::Socket::SSL;
use JSON::PP;
use URI;
use POSIX qw(strftime mktime);
use File::Basename qw(dirname);
use File::Spec;

my ($port, $datafile) = @ARGV;
die "usage: server.pl PORT DATAFILE\n" unless $port && $datafile;
my $dir = File::Spec->rel2abs(dirname(__FILE__));
our $data = do { local $/; open my $f, '<', $datafile or die "$datafile: $!\n"; decode_json(<$f>) };
our %site;    # host name => sub(\%request) returning (status, body[, content type[, extra header lines]])
our %session; # session cookie value => [network, user], for sites that keep the user in a cookie
for my $part (sort glob("$dir/site-*.pl")) { do $part or die "$part: $@$!\n" }

# The day rows of one network account: { 'YYYY-MM-DD' => [[name, clicks, amount], ...] }. A key may
# also be a day offset from today (0, -1, -2), which keeps a data file usable on any day.
sub account { my ($net, $user) = @_; return $data->{networks}{$net}{$user // ''} }
sub password_ok { my ($net, $user, $pass) = @_; my $account = account($net, $user); return $account && $account->{pass} eq ($pass // '') }
sub rows {
    my ($account, $date) = @_;
    my %days;
    for my $key (keys %{ $account->{days} || {} }) {
        my $day = $key =~ /^-?\d+$/ ? strftime('%Y-%m-%d', localtime(mktime(0, 0, 12, (localtime)[3] + $key, (localtime)[4, 5]))) : $key;
        $days{$day} = $account->{days}{$key};
    }
    return @{ $days{$date} || [] };
}
sub login_cookie {
    my ($net, $user, $domain) = @_;
    my $id = 's' . (keys(%session) + 1) . int(rand(1e6));
    $session{$id} = [$net, $user];
    return "Set-Cookie: session=$id; path=/" . ($domain ? "; domain=$domain" : '') . "\r\n";
}
sub session_user {
    my ($req, $net) = @_;
    my ($id) = ($req->{header}{cookie} // '') =~ /session=(\w+)/;
    my $s = $session{ $id // '' };
    return $s && $s->[0] eq $net ? $s->[1] : undef;
}
sub ymd { my ($y, $m, $d) = @_; return sprintf('%04d-%02d-%02d', $y, $m, $d) }

my $listen = IO::Socket::INET->new(LocalAddr => '127.0.0.1', LocalPort => $port, Listen => 10, ReuseAddr => 1)
    or die "listen on $port: $!\n";
print "site stand-in listening on 127.0.0.1:$port\n";
$| = 1;
while (my $client = $listen->accept) {
    eval { serve($client) };
    print STDERR "error: $@" if $@;
    close $client;
}

sub serve {
    my ($sock) = @_;
    local $SIG{ALRM} = sub { die "timeout\n" };
    alarm 30;
    my $req = read_request($sock) or return;
    if ($req->{method} eq 'CONNECT') {
        my ($host) = split /:/, $req->{target};
        print $sock "HTTP/1.1 200 Connection established\r\n\r\n";
        IO::Socket::SSL->start_SSL($sock, SSL_server => 1, SSL_cert_file => "$dir/standin.pem",
            SSL_key_file => "$dir/standin.pem") or die "TLS: $SSL_ERROR\n";
        $req = read_request($sock) or return;
        $req->{url} = URI->new("https://$host$req->{target}");
    } else {
        $req->{url} = URI->new($req->{target});
    }
    my $url = $req->{url};
    my %param = $url->query_form;
    %param = (%param, URI->new('?' . $req->{body})->query_form) if $req->{body} ne '';
    $req->{param} = \%param;
    my $handler = $site{ lc $url->host };
    my ($status, $body, $type, $headers) = $handler ? $handler->($req) : (404, "no such site\n");
    $body //= '';
    $type //= 'text/html';
    print "$req->{method} $url -> $status\n";
    # Mono keeps a proxied connection (plain or tunnelled) open unless Proxy-Connection says close.
    print $sock "HTTP/1.1 $status X\r\nContent-Type: $type\r\nContent-Length: " . length($body)
        . "\r\n" . ($headers // '') . "Proxy-Connection: close\r\nConnection: close\r\n\r\n$body";
    alarm 0;
}

sub read_request {
    my ($sock) = @_;
    my $line = <$sock>;
    return unless defined $line;
    my ($method, $target) = $line =~ /^(\S+)\s+(\S+)/ or return;
    my %header;
    while (defined(my $h = <$sock>)) {
        last if $h =~ /^\r?\n$/;
        $header{ lc $1 } = $2 if $h =~ /^([^:]+):\s*(.*?)\r?\n$/;
    }
    my $body = '';
    read($sock, $body, $header{'content-length'}) if $header{'content-length'};
    return { method => $method, target => $target, header => \%header, body => $body };
}
